/*
 * Offers static analytics calls for plain, timed and parameterised events; each method body is
 * empty, so calls return without doing anything.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlurryHelper {
	public static void logEvent(string eventName, bool isTimed) {
	}
	
	public static void logEventWithParameters(string eventName, Dictionary<string,string> parameters, bool isTimed) {
	}
	
	public static void endTimedEvent(string eventName) {
	}
	
	public static void endTimedEvent(string eventName, Dictionary<string,string> parameters) {
	}
}
