/*
 * Records the action id and whether a notification was opened or acted on.
 */
using UnityEngine;



public class OSNotificationAction {

  public enum ActionType {

    Opened,

    ActionTaken

  }



  public string actionID;

  public ActionType type;

}
