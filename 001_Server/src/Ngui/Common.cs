// Stand-in for the HUD: its offer icons, as objects that are shown, hidden and lined up, and its
// buttons, as click methods that open their screens.
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

namespace Ngui
{
    /// <summary>
    /// The HUD over the city and the world: the offer icons in its top right corner, which are
    /// shown or hidden by their owners and lined up from the right by UpdateRightTopButtons, and
    /// the buttons that open the screens.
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
        /// The HUD's buttons of the screens, one click each (listed in the README).
        /// </summary>
        public void QuestsClick()
        {
            PanelManager.OpenQuests();
        }

        public void TasksClick()
        {
            PanelManager.OpenTasks();
        }

        public void PromoCodesClick()
        {
            PanelManager.OpenPromocode();
        }

        public void KingdomsCompetitionClick()
        {
            PanelManager.OpenKingdomsCompetition();
        }

        /// <summary>
        /// The bonus of the first daily (solo) competition going on, if any.
        /// </summary>
        public void DailyCompetitionBonusClick()
        {
            foreach (Data.CompetitionData competition in CoreBase.Game.User.Competitions.Values)
            {
                if (competition.CompetitionsType == CompetitionsType.Solo && competition.CompetitionStatus == CompetitionStatus.Started)
                {
                    PanelManager.OpenDailyQuestBonus(competition);
                    return;
                }
            }
        }

        public void ItemShopClick()
        {
            PanelManager.OpenItemShop(CoreBase.Game.User.CurrentCityId);
        }

        public void ActiveBoostsClick()
        {
            PanelManager.OpenActiveBoosts();
        }

        public void LanguageClick()
        {
            PanelManager.OpenLanguages();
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
