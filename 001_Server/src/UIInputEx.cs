using System;

/// <summary>
/// The client's text input: NGUI's input that tells when it gains and loses the selection, and
/// shows the on-screen keyboard while selected.
/// </summary>
public class UIInputEx : UIInputBase
{
    public event EventHandler InputSelected;

    public event EventHandler InputDeselected;

    /// <summary>
    /// Selects the input: it becomes UIInputBase.selection and raises InputSelected.
    /// </summary>
    public void OnSelectEvent()
    {
        selection = this;
        if (InputSelected != null)
        {
            InputSelected(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Deselects the input; with hideKeyboard the on-screen keyboard closes too.
    /// </summary>
    public void OnDeselectEvent(bool hideKeyboard)
    {
        if (selection == this)
        {
            selection = null;
        }
        if (hideKeyboard)
        {
            KeyboardWrapper.Instance.SetVisible(false, 0);
        }
        if (InputDeselected != null)
        {
            InputDeselected(this, EventArgs.Empty);
        }
    }
}
