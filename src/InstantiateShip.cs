/*
 * Each time this object is enabled, spawns another EndingShip at InstantiateShipPOS's position and
 * rotation.
 */
using UnityEngine;

public class InstantiateShip : MonoBehaviour {
	
	public Transform EndingShip;
	public Transform InstantiateShipPOS;
	
	void OnEnable ()
	{
		Instantiate (EndingShip, InstantiateShipPOS.transform.position, InstantiateShipPOS.transform.rotation);
    }
}
