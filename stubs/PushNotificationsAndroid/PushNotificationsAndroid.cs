// Stand-in for the Android push/local notifications plug-in component (PushNotificationsAndroid).
// No device here: scheduleLocalNotification logs what it would schedule.
using UnityEngine;

public class PushNotificationsAndroid : MonoBehaviour
{
    public void scheduleLocalNotification(string message, int seconds)
    {
        Debug.Log("PushNotificationsAndroid: local notification in " + seconds + " s: " + message);
    }
}
