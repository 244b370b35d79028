/*
 * Gathers log messages into one static string and mirrors it into a UI Text when one is
 * registered. Messages added before any Text is registered are kept and appear on the next AddLog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Logs : MonoBehaviour {
    public Text logText;
    static private string content = "Logs: ";
    static private Text staticLogText;

    private void Start() {
        if ( logText != null) {
            // Whichever Logs instance with a Text runs Start last becomes the shared display.
            staticLogText = logText;
        }
    }

    static public void AddLog(string textToAdd) {
        // Appends with a separator; after AddLog("A") from the start, content is "Logs:  | A".
        content = content + " | " + textToAdd;
        if (staticLogText != null) {
            staticLogText.text = content;
        }
    }

    public void ShowLogs(GameObject logsWindow) {
        if (logsWindow.activeInHierarchy) {
            logsWindow.SetActive(false);
        }
        else {
            logsWindow.SetActive(true);
        }
    }

    public void ClearLogs() {
        if (staticLogText != null) {
            // The reset happens only when a display Text is registered; otherwise the accumulated
            // content is kept.
            content = "Logs: ";
            staticLogText.text = content;
        }
    }
}
