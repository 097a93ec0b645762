// Stand-in for the loading screen: it keeps its state; nothing is drawn.
namespace Ngui
{
    /// <summary>
    /// The loading screen: shown while the game starts, with a progress bar that moves forward in
    /// steps, a line of debug text and the player's id.
    /// </summary>
    public class LoadScreenPanel
    {
        private string _debugText;

        public bool Visible { get; set; }

        public bool ProgressVisible { get; set; }

        /// <summary>
        /// The progress shown, from 0 to 1.
        /// </summary>
        public float Progress { get; private set; }

        public string UserID { get; set; }

        public string DebugText
        {
            get { return _debugText; }
            set
            {
                _debugText = value;
                CoreBase.LogVerbose("Loading: {0}", value);
            }
        }

        /// <summary>
        /// Moves the progress up to the given share; it never goes back.
        /// </summary>
        public void IncrementStep(float progress)
        {
            if (progress > Progress)
            {
                Progress = System.Math.Min(1f, progress);
            }
        }
    }
}
