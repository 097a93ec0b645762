namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// Undefined (0) is the default. Economy to Monstr take 1 to 5.
    /// </summary>
    public enum ResearchClass
    {
        Undefined = 0,
        Economy = 1,
        Forces = 2,
        Study = 3,
        Spy = 4,
        Monstr = 5,
        None = Undefined,
        Economic = Economy,
        Learning = Study,
        /// <summary>
        /// The research screen's fifth tree, beside Economic, Forces, Spy and Learning.
        /// </summary>
        Hero = Monstr,
    }
}
