/*
 * Holds the user's subscription setting, user id, push token and subscribed flag.
 */
using UnityEngine;

public class OSSubscriptionState {

  public bool     userSubscriptionSetting;
  public string   userId;
  public string   pushToken;
  public bool     subscribed;
}
