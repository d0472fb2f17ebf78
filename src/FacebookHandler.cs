/*
 * Opens Facebook's sharer page for the game's store link. StoreLink builds that link from
 * Application.identifier, and CaltaVoLibHandler appends the same link to its shares. The link is
 * escaped so that it survives as the u query value.
 */
using System;
using UnityEngine;

public class FacebookHandler : MonoBehaviour
{
    private static FacebookHandler _instance;
    public static FacebookHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<FacebookHandler>();
            }
            return _instance;
        }
    }

    // The game's store page, shared by every share button.
    public static string StoreLink { get { return "https://play.google.com/store/apps/details?id=" + Application.identifier; } }

    public void Share()
    {
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeDataString(StoreLink));
    }
}
