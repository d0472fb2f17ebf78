// Stand-in for Android's native dialog with an edit text: the host's user answers it with the
// typed text (Answer) or closes it (Cancel).
using System;

public static class NativeDialog
{
    static Action<string> onOk;
    public static bool IsOpen => onOk != null;

    public static void Show(string message, string ok, string cancel, Action<string> onOk)
    {
        UnityEngine.Debug.Log("Dialog: " + message + " [" + ok + "/" + cancel + "]");
        NativeDialog.onOk = onOk;
    }

    public static void Answer(string text)
    {
        var callback = onOk;
        onOk = null;
        callback?.Invoke(text);
    }

    public static void Cancel() => onOk = null;
}
