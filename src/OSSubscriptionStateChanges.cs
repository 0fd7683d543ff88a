/*
 * Pairs the earlier and later push subscription states of one change.
 */
using UnityEngine;

public class OSSubscriptionStateChanges {
  public OSSubscriptionState to;
  public OSSubscriptionState from;
}
