using UnityEngine;

/// <summary>
/// Represents main class of whole game.
/// </summary>
public class Core : CoreBase
{
}
