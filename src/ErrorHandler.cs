/*
 * Listens for "errorOccurred" while enabled, then shows the error container and the message string
 * it carries after a fixed prefix.
 */
using UnityEngine;
using UnityEngine.UI;

public class ErrorHandler : MonoBehaviour
{
    public GameObject errorcontainer;
    public Text errortext;

    void OnEnable()
    {
        Messenger<string>.AddListener("errorOccurred", OnErrorOccurred);
    }

    void OnDisable()
    {
        Messenger<string>.RemoveListener("errorOccurred", OnErrorOccurred);
    }

    void OnErrorOccurred(string message)
    {
        errorcontainer.SetActive(true);
        errortext.text = "Error :/ --- " + message;
    }
}
