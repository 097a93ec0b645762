using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens, stacks and closes the panels and dialogs. The last opened is the active one; a full
/// panel hides those below it, a dialog shows over them. It also hosts the coroutines of the
/// controls and runs their FrameUpdate every frame.
/// </summary>
public partial class PanelManager : MonoBehaviour
{
    /// <summary>
    /// The UI is laid out for this width; the height follows the screen's proportions.
    /// </summary>
    public const int UIWidth = 768;

    private static PanelManager _instance;

    private readonly List<DynamicPanel> _panels = new List<DynamicPanel>();
    private readonly List<DynamicPanel> _kept = new List<DynamicPanel>();
    private Transform _panelsRoot;

    public event ParameterHandler<DynamicControl> PanelOpened;

    public event EmptyHandler PanelAllClosed;

    /// <summary>
    /// The scene's PanelManager, made on its own object on first use.
    /// </summary>
    public static PanelManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("PanelManager").AddComponent<PanelManager>();
            }
            return _instance;
        }
    }

    public DynamicPanel ActivePanel
    {
        get { return _panels.Count > 0 ? _panels[_panels.Count - 1] : null; }
    }

    public int PanelCount
    {
        get { return _panels.Count; }
    }

    public bool IsPanelOpening { get; private set; }

    /// <summary>
    /// The data of the panel under the active one.
    /// </summary>
    public PanelData PreviousData
    {
        get { return _panels.Count > 1 ? _panels[_panels.Count - 2].Data : null; }
    }

    /// <summary>
    /// Screen pixels per UI unit.
    /// </summary>
    public float Scale
    {
        get { return Screen.width > 0 ? Screen.width / (float)UIWidth : 1f; }
    }

    public Rect FullRect
    {
        get { return new Rect(0f, 0f, UIWidth, Mathf.Round(Screen.height / Scale)); }
    }

    /// <summary>
    /// The part of the screen that panels use; the whole screen, as no HUD bar takes a part.
    /// </summary>
    public Rect PanelRect
    {
        get { return FullRect; }
    }

    public Transform PanelsRoot
    {
        get
        {
            if (_panelsRoot == null)
            {
                GameObject root = new GameObject("Panels");
                root.transform.parent = transform;
                _panelsRoot = root.transform;
            }
            return _panelsRoot;
        }
    }

    /// <summary>
    /// The topmost open panel of type T, or null.
    /// </summary>
    public T GetPanel<T>() where T : DynamicPanel
    {
        for (int i = _panels.Count - 1; i >= 0; i--)
        {
            T panel = _panels[i] as T;
            if (panel != null)
            {
                return panel;
            }
        }
        return null;
    }

    /// <summary>
    /// Creates the panel (or shows again a kept one of that type, when opened with the same data)
    /// with data and makes it active. The position argument is accepted for the callers' sake;
    /// panels always open in place.
    /// </summary>
    public void OpenPanel(Type panelType, PanelData data = null, float position = -1f)
    {
        DynamicPanel panel = _kept.Find(kept => kept.GetType() == panelType);
        if (panel != null)
        {
            _kept.Remove(panel);
        }
        if (panel != null && data != null && data != panel.Data)
        {
            panel.Clean();
            panel = null;
        }
        if (panel == null)
        {
            panel = (DynamicPanel)Activator.CreateInstance(panelType);
        }

        int index = _panels.Count;
        while (index > 0 && _panels[index - 1].Topmost && !panel.Topmost)
        {
            index--;
        }
        _panels.Insert(index, panel);
        IsPanelOpening = true;
        try
        {
            panel.Open(data);
            if (!(panel is DynamicDialog))
            {
                for (int i = 0; i < index; i++)
                {
                    _panels[i].Visible = false;
                }
            }
        }
        finally
        {
            IsPanelOpening = false;
        }
        if (panel == ActivePanel)
        {
            panel.Activated();
        }
        if (PanelOpened != null)
        {
            PanelOpened(panel);
        }
        DynamicDialog dialog = panel as DynamicDialog;
        if (dialog != null)
        {
            dialog.StartTween();
        }
    }

    /// <summary>
    /// Closes the active panel, unless it is topmost.
    /// </summary>
    public static void Back()
    {
        DynamicPanel active = Instance.ActivePanel;
        if (active != null && !active.Topmost)
        {
            Close(active);
        }
    }

    /// <summary>
    /// Back in the next frame, for callers still running inside the panel.
    /// </summary>
    public static void DelayedBack()
    {
        Helper.Wait1Frame(Back);
    }

    public static void Close(DynamicPanel panel)
    {
        PanelManager manager = Instance;
        if (panel == null || !manager._panels.Remove(panel))
        {
            return;
        }
        manager.Release(panel);
        manager.ShowActive();
    }

    public static void CloseAll()
    {
        PanelManager manager = Instance;
        if (manager._panels.Count == 0)
        {
            return;
        }
        List<DynamicPanel> panels = new List<DynamicPanel>(manager._panels);
        manager._panels.Clear();
        for (int i = panels.Count - 1; i >= 0; i--)
        {
            manager.Release(panels[i]);
        }
        manager.ShowActive();
    }

    /// <summary>
    /// Closes every open alert dialog.
    /// </summary>
    public static void CloseAlerts()
    {
        foreach (DynamicPanel panel in Instance._panels.ToArray())
        {
            if (panel is AlertDialog)
            {
                Close(panel);
            }
        }
    }

    private void Awake()
    {
        _instance = this;
    }

    private void Update()
    {
        foreach (DynamicPanel panel in _panels.ToArray())
        {
            panel.RunFrameUpdate();
        }
    }

    /// <summary>
    /// A closed panel is cleaned, or only hidden and kept when it asks not to be cleaned.
    /// </summary>
    private void Release(DynamicPanel panel)
    {
        CaptionPanel captionPanel = panel as CaptionPanel;
        if (captionPanel != null && captionPanel.DontCleanPanel && panel.IsCreated)
        {
            panel.Visible = false;
            _kept.Add(panel);
            return;
        }
        panel.Clean();
    }

    /// <summary>
    /// Shows the panels from the top down to the first full panel and activates the top one, or
    /// tells that all are closed.
    /// </summary>
    private void ShowActive()
    {
        for (int i = _panels.Count - 1; i >= 0; i--)
        {
            _panels[i].Visible = true;
            if (!(_panels[i] is DynamicDialog))
            {
                break;
            }
        }
        if (ActivePanel != null)
        {
            ActivePanel.Activated();
        }
        else if (PanelAllClosed != null)
        {
            PanelAllClosed();
        }
    }
}

/// <summary>
/// The dialogs that PanelManager builds from the framework's own controls.
/// </summary>
public partial class PanelManager
{
    /// <summary>
    /// A message with one button, or two; the actions run as given (pass Back to close).
    /// </summary>
    public static void OpenAlertDialog(string caption, string text, EmptyHandler action1, string button1,
        EmptyHandler action2 = null, string button2 = null, bool closeButtonVisible = true,
        List<Data.PresentData> presents = null)
    {
        PanelData data = new PanelData();
        data.Set("caption", caption);
        data.Set("text", text);
        data.Set("button1Action", action1);
        data.Set("button1Text", button1);
        data.Set("button2Action", action2);
        data.Set("button2Text", button2);
        data.Set("closeButtonVisible", closeButtonVisible);
        data.Set("presents", presents);
        Instance.OpenPanel(typeof(AlertDialog), data);
    }

    /// <summary>
    /// A warning from the server, with a Close button.
    /// </summary>
    public static void OpenWarningDialog(string text)
    {
        OpenAlertDialog(Language.Message != null ? Language.Message.Attention : string.Empty, text, Back,
            Language.Common != null ? Language.Common.Close : LanguageDefaults.Common.Close);
    }
}
