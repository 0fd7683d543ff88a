/*
 * Pairs the earlier and later permission states of one change.
 */
using UnityEngine;

public class OSPermissionStateChanges {
  public OSPermissionState to;
  public OSPermissionState from;
}
