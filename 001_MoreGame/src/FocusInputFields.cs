using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Gives the input field of its object the focus when it starts, so the keyboard comes up as soon
/// as the dialog opens.
/// </summary>
public class FocusInputFields : MonoBehaviour
{
    void Start()
    {
        var field = GetComponent<InputField>();
        if (field == null) return;
        if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
        field.ActivateInputField();
    }
}
