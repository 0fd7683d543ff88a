/*
 * Holds whether a prompt has been shown and the current permission status.
 */
using UnityEngine;

public class OSPermissionState {

  public bool     hasPrompted;
  public OSNotificationPermission status;
}
