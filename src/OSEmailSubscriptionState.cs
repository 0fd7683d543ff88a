/*
 * Plain data holder for an email address, its user id and a subscribed flag.
 */
using UnityEngine;

public class OSEmailSubscriptionState {
  public string emailUserId;
  public string emailAddress;
  public bool subscribed;
}
