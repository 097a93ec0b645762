/*
 * Unity component that resolves a helper in Awake and forwards Awake, Start and Update to it. It
 * passes itself so the helper can reach the Origin and Target scroll views.
 */
using UnityEngine;

public class ResearchScrollControl : MonoBehaviour
{
    private IResearchScrollControlHelper _helper;
    public UIScrollView Origin;
    public UIScrollView Target;

    void Awake()
    {
        _helper = IoCSetup.Resolve<IResearchScrollControlHelper>();
        _helper.Awake(this);
    }

    void Start()
    {
        _helper.Start(this);
    }

    void Update()
    {
        _helper.Update(this);
    }
}
