// Stand-in for the hero level-up popup: it keeps its state; nothing is drawn.
namespace Ngui
{
    /// <summary>
    /// The popup that tells the hero reached a new level.
    /// </summary>
    public class NewHeroLevelPopup
    {
        public bool Visible { get; private set; }

        public int Level { get; private set; }

        public void Show(int level)
        {
            Level = level;
            Visible = true;
            SoundManager.Instance.PlaySoundByName("level_up");
        }

        public void Hide()
        {
            Visible = false;
        }
    }
}
