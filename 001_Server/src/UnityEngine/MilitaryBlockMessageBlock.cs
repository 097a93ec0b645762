/*
 * Provides the message block shown to users outside an alliance. It loads its own layout, sets the
 * alliance button caption once base controls exist, and on click opens the alliance panel and
 * plays a sound.
 */
using UnityEngine;

namespace UnityEngine
{
    public class MilitaryBlockMessageBlock : MessageBlock
    {
        #region Variables

        [NotifyValue]
        public string AllianceButtonCaption { get; set; }

        #endregion Variables

        #region Base API

        public MilitaryBlockMessageBlock(string text)
            : base(text, "Assault/MilitaryBlockMessageBlock")
        {
        }

        public void AllianceButtonClick()
        {
            PanelManager.Instance.OpenPanel(typeof(AlliancePanel));
            SoundManager.Instance.PlaySoundByName("alliance");
        }

        protected override void CreateControls()
        {
            base.CreateControls();
            AllianceButtonCaption = Language.Common.Alliances;
        }

        #endregion Base API

    }
}
