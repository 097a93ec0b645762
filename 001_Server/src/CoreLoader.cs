/*
 * Hides the object tagged GuiHelpCamera on Awake, then on Start additively loads the Main scene
 * one frame later, unless an object tagged Core already exists.
 */
using System.Collections;
using UnityEngine;

public class CoreLoader : MonoBehaviour
{
  private void Awake()
  {
    if (!(bool) (Object) GameObject.FindGameObjectWithTag("GuiHelpCamera"))
      return;
    GameObject.FindGameObjectWithTag("GuiHelpCamera").SetActive(false);
  }

  private void Start()
  {
    if ((bool) (Object) GameObject.FindGameObjectWithTag("Core"))
      return;
    this.StartCoroutine(this.LoadCoreScene());
  }

  private IEnumerator LoadCoreScene()
  {
    yield return null;
    Application.LoadLevelAdditiveAsync("Main");
  }
}
