/*
 * Holds an inspector-set list of required domain fragments and a redirect URL.
 */
using UnityEngine;

public class WebLocationChecker : MonoBehaviour {
	
	public string[] domainMustContain;	
	public string redirectURL;
	
	private void Awake () {
	}
}
