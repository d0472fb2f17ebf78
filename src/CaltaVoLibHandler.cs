/*
 * Opens the WhatsApp or Twitter share page with the given text followed by a space and the game's
 * store link. The whole text is escaped as one query value, so spaces and symbols in it stay in
 * the message.
 */
using System;
using UnityEngine;

public class CaltaVoLibHandler : MonoBehaviour
{
    private static CaltaVoLibHandler _instance;
    public static CaltaVoLibHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<CaltaVoLibHandler>();
            }
            return _instance;
        }
    }

    public void WhatsAppShare(string text)
    {
        ShareTo("https://wa.me/?text=", text);
    }

    public void TwitterShare(string text)
    {
        ShareTo("https://twitter.com/intent/tweet?text=", text);
    }

    void ShareTo(string address, string text)
    {
        Application.OpenURL(address + Uri.EscapeDataString(text + " " + FacebookHandler.StoreLink));
    }
}
