/*
 * Reuses the user info block with its own prefab and wraps the power and alliance values in NGUI
 * bold tags; all other behaviour comes from WorldUserInfoBlock.
 */
using System;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;
using Object = UnityEngine.Object;

public class WorldUserInfoResourceBlock: WorldUserInfoBlock
{
    public WorldUserInfoResourceBlock() : base("World/UserInfoResourceBlock")
    {
    }

    protected override string PowerStringPattern { get { return "[dca563]" + Language.Locations_Dialog.Power + "[-] [FFe49c][b]{0}[/b][-]"; } }
    protected override string AllianceStringPattern { get { return "[dca563]" + Language.Bookmarks_Dialog.Alliance + ": [-] [FFe49c][b]{0}[/b][-]"; } }
}
