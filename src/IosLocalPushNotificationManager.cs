/*
 * Declares a class with no state and only an empty parameterless constructor.
 */
using UnityEngine;

public class IosLocalPushNotificationManager
{
	 
    public IosLocalPushNotificationManager()
    {
    }
}
