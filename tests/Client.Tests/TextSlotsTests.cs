/*
 * Opens building panels and pushes server messages, then compares the formatted strings with the
 * exact expected text, color markup included. OpenBuilding waits until the plugin has no pending
 * command, so that content built from the server's answer is in place. The notification test also
 * pauses the application to see which local notifications are scheduled.
 */
using UnityEngine;
using Xunit;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// Texts that the code formats values into show those values, on the running program with the
    /// stand-in server's player (the castle b1 at level 2 of 3, the wood camp b5 in construction
    /// to level 2).
    /// </summary>
    public class TextSlotsTests : GameTest
    {
        private static DynamicPanel OpenBuilding(string key, int tab)
        {
            PanelManager.OpenBuildingPanel(CoreBase.Game.User.CurrentCity.Buildings[key], tab);
            RunUntil(() => !Server.BasePlugin.IsWaitCommand);
            return PanelManager.Instance.ActivePanel;
        }

        [Fact]
        public void BuildingAndMarchTextsShowTheirValues()
        {
            Assert.Equal("Level of building: 2 of 3", Find<BuildingDescriptionBlock>(OpenBuilding("b1", 0)).AdditionalInfo);
            PanelManager.CloseAll();

            PushQuoted("{'e':'mrc.add','cid':1,'lst':[{'k':'m1','tp':3,'dr':5,'loc':{'tp':3,'x':5,'y':6,'z':1,'usr':{'id':9,'n':'Halfdan'}},"
                + "'un':[{'id':1,'c':10}],'st':@-10,'et':@+100}]}");
            // The march's target is location type 3 at 5:6:1, owned by Halfdan. The description
            // wraps the location name with its coordinate text, and the jarl's name, in color
            // tags.
            string city = (string)Language.Locations.Name[3] + " " + Helper.CoordToUIString(new Point(5, 6, 1), true);
            Assert.Equal("[FFE49C]You sent resources to jarl [-][FEDF03]Halfdan[-][FFE49C] in city [-][FEDF03]" + city + "[-][FFE49C][-]",
                Find<CommandCenterMarchInfo>(OpenBuilding("cc", 3)).Description);
        }

        [Fact]
        public void NotificationsAndRemindersShowTheirValues()
        {
            Server.PopupEventData popup = null;
            // The handler keeps the last popup. The push below must fill it at once, because the
            // check follows without running any frames.
            CoreBase.Server.Notification.NotificationReceived += p => popup = p;
            PushQuoted("{'e':'usr.ntf','t':2,'rid':1,'l':12}");
            Assert.Equal("[FFE49C]Notifications 2: [-][ffffff]" + (string)Language.Researches.Name[1] + "[-][FFE49C], [-][ffffff]12[-][FFE49C][-]",
                popup.NotificationText);

            // Pausing is what makes the client schedule its local notifications, and resuming
            // afterwards leaves the engine unpaused.
            Engine.SendApplicationPause(true);
            Assert.Contains(LocalNotificationsAndroid.Scheduled, n => n.Text == "Push notifications 1: " + (string)Language.Buildings.Name[3] + " 2");
            Engine.SendApplicationPause(false);
        }
    }
}
