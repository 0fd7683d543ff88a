/*
 * Flat data holder for a notification's content: text, sound, launch link, icons, colours,
 * grouping, and two string-keyed dictionaries of extra data and buttons.
 */
using System.Collections.Generic;

using UnityEngine;



public class OSNotificationPayload {

  public string notificationID;

  public string sound;

  public string title;

  public string body;

  public string subtitle;

  public string launchURL;

  public Dictionary<string, object> additionalData;

  public Dictionary<string, object> actionButtons;



  public bool contentAvailable;

  public int badge;



  /// <summary>
  /// Starts at 1 unless set otherwise.
  /// </summary>
  public int lockScreenVisibility = 1;

  public string smallIcon;

  public string largeIcon;

  public string bigPicture;

  public string smallIconAccentColor;

  public string ledColor;

  public string groupKey;

  public string groupMessage;

  public string fromProjectNumber;

}
