// Stand-in for the HUD: only its offer icons, as objects that are shown, hidden and lined up.
using UnityEngine;

namespace Ngui
{
    /// <summary>
    /// The HUD over the city and the world: the offer icons in its top right corner, which are
    /// shown or hidden by their owners and lined up from the right by UpdateRightTopButtons.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Width of one icon's place in the row, in UI units.
        /// </summary>
        public const int RightTopButtonWidth = 90;

        public GameObject PackageOffer;
        public GameObject SpecialOffer;
        public GameObject TriggerOffer;
        public GameObject EventTriggerOffer;

        private GameObject _root;

        public Common()
        {
            PackageOffer = CreateButton("PackageOffer");
            SpecialOffer = CreateButton("SpecialOffer");
            TriggerOffer = CreateButton("TriggerOffer");
            EventTriggerOffer = CreateButton("EventTriggerOffer");
        }

        /// <summary>
        /// The bank offer button of the HUD; made by Init.
        /// </summary>
        public BankPanelHelper BankButton { get; private set; }

        /// <summary>
        /// Takes in the HUD's own controls once the game exists.
        /// </summary>
        public void Init()
        {
            BankButton = new BankPanelHelper();
            BankButton.Init();
        }

        /// <summary>
        /// Lines up the active icons from the right edge, leaving no gaps for hidden ones.
        /// </summary>
        public void UpdateRightTopButtons()
        {
            float x = PanelManager.UIWidth / 2f - RightTopButtonWidth / 2f;
            foreach (GameObject button in new[] { EventTriggerOffer, TriggerOffer, SpecialOffer, PackageOffer })
            {
                if (button != null && button.activeSelf)
                {
                    button.transform.localPosition = new Vector3(x, button.transform.localPosition.y);
                    x -= RightTopButtonWidth;
                }
            }
        }

        private GameObject CreateButton(string name)
        {
            if (_root == null)
            {
                _root = new GameObject("Common");
                Object.DontDestroyOnLoad(_root);
            }
            GameObject button = new GameObject(name);
            button.transform.parent = _root.transform;
            button.SetActive(false);
            return button;
        }

        /// <summary>
        /// The HUD's mail button: opens the mailbox.
        /// </summary>
        public void MailClick()
        {
            PanelManager.Instance.OpenPanel(typeof(MailPanel));
        }
    }
}
