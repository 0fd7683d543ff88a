/*
 * Bundles the permission, push subscription and email subscription states together.
 */
using UnityEngine;

public class OSPermissionSubscriptionState {
  public OSPermissionState permissionStatus;
  public OSSubscriptionState subscriptionStatus;
  public OSEmailSubscriptionState emailSubscriptionStatus;
}
