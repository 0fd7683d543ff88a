/*
 * Couples a notification with the action that opened it.
 */
using UnityEngine;



public class OSNotificationOpenedResult {

  public OSNotificationAction action;

  public OSNotification notification;

}
