namespace Gamespace.Framework
{
    /// <summary>
    /// Fixed client-side game values.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Seconds that the tutorial's scripted attack march takes, whatever the distance.
        /// </summary>
        public const int AttackEnemyStudyQuestMarchTime = 10;
    }
}
