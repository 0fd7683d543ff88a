/*
 * Pairs the earlier and later email subscription states of one change.
 */
using UnityEngine;

public class OSEmailSubscriptionStateChanges {
  public OSEmailSubscriptionState to;
  public OSEmailSubscriptionState from;
}
