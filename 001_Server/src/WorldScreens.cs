/*
 * Builds the world-map panels and dialogs: a kingdom's place of power, a kingdom card, the
 * bookmark list, reinforcement details, a tapped map place and the troop-sending panel. Each one
 * reads its inputs from the panel's Data when CreateControls runs. Data is read through keys such
 * as "kingdomId", "showTitles", "addMode" and "marchType", or through CityId and WorldLocation.
 * Each panel stacks spacers, a background and often a scroll as children. Buttons hand work to
 * others: KingdomManager moves the map, MailManager takes a chosen bookmark, PanelManager opens or
 * closes panels, and March.Send starts a march. The bookmark panel is the only one here that
 * subscribes to a server event, and it drops that subscription in Clean.
 */
using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using Data;
using EZData;
using UnityEngine;

/// <summary>
/// A kingdom's place of power ("kingdomId"): what it is and, on the titles tab ("showTitles"),
/// the titles its king can give. "wonder" is the place's map cell when known.
/// </summary>
public class WorldWonderPanel : CaptionPanel
{
    /// <summary>
    /// The caption joins the status text and the kingdom id with a single space, so kingdomId 7
    /// gives the status text followed by " 7".
    /// </summary>
    protected override void CreateControls()
    {
        base.CreateControls();
        var texts = Language.PlaceOfPower_Title_Dialog;
        Caption = texts.PlaceOfPowerStatus + " " + Data.Get<int>("kingdomId");
        AddChild(new VBorderSpacingControl(7));
        DynamicControl background = AddChild(new BackgroundControl());
        // Flexible height lets the background take the room left between the top and bottom
        // spacers. The scroll inside does the same, so a long title list scrolls instead of
        // growing the panel.
        background.IsFlexibleHeight = true;
        background.AddChild(new VBorderSpacingControl(20));
        Scroll scroll = new Scroll();
        scroll.IsFlexibleHeight = true;
        background.AddChild(scroll);
        // Without "showTitles" only the text about the place of power is shown. With it, the intro
        // text is followed by one DignityItem per entry of the dictionary's Dignities, each with a
        // 7-unit spacer above it, in the dictionary's enumeration order.
        if (!Data.Get<bool>("showTitles"))
        {
            scroll.AddChild(new TextInfoContent(texts.PlaceOfPowerMostImportantLocationInCenterOfEachKingdomLeaderOfAClanThatOwnsAPlaceOfPowerItIsKonung));
        }
        else
        {
            scroll.AddChild(new TextInfoContent(texts.HereAreListedAllTitlesThatKingCanAppointAndJarlsWhichTheyAreAssigned));
            foreach (DictionaryInfo.Dignity dignity in CoreBase.Game.Dictionary.Dignities.Values)
            {
                scroll.AddChild(new VBorderSpacingControl(7));
                scroll.AddChild(new DignityItem(dignity));
            }
        }
        AddChild(new VBottomBorderSpacingControl(7));
    }

    /// <summary>
    /// One title: its picture, name and what it gives.
    /// </summary>
    public class DignityItem : DynamicControl
    {
        /// <summary>
        /// The title this row shows; CreateControls uses its Id as the index into the language's
        /// title name and description lists.
        /// </summary>
        private readonly DictionaryInfo.Dignity _dignity;
        private readonly Property<string> _privateNameProperty = new Property<string>();
        private readonly Property<string> _privateDescriptionProperty = new Property<string>();
        private readonly Property<Texture2D> _privateImageProperty = new Property<Texture2D>();

        public DignityItem(DictionaryInfo.Dignity dignity) : base("World/DignityItem")
        {
            _dignity = dignity;
        }

        public Property<string> NameProperty
        {
            get { return _privateNameProperty; }
        }

        public string Name
        {
            get { return NameProperty.GetValue(); }
            set { NameProperty.SetValue(value); }
        }

        public Property<string> DescriptionProperty
        {
            get { return _privateDescriptionProperty; }
        }

        public string Description
        {
            get { return DescriptionProperty.GetValue(); }
            set { DescriptionProperty.SetValue(value); }
        }

        public Property<Texture2D> ImageProperty
        {
            get { return _privateImageProperty; }
        }

        public Texture2D Image
        {
            get { return ImageProperty.GetValue(); }
            set { ImageProperty.SetValue(value); }
        }

        protected override void CreateControls()
        {
            base.CreateControls();
            // Name and description come from two parallel language lists indexed by the numeric
            // dignity id, so every title id needs an entry at that position in both lists.
            Name = Language.PlaceOfPower_Title_Dialog.Titles_Name[(int)_dignity.Id];
            Description = Language.PlaceOfPower_Title_Dialog.Titles_Description[(int)_dignity.Id];
            SetImage(ImageProperty, _dignity.Image);
        }
    }
}

/// <summary>
/// A kingdom's card ("kingdom", a KingdomInfo): its number and name, and a button that shows it on
/// the world map.
/// </summary>
public class KingdomLocationDialog : CompactDialog
{
    protected override void CreateControls()
    {
        base.CreateControls();
        // When "kingdom" is missing or null, the card shows only the caption and the spacers; the
        // text and the go-to button are added only when a KingdomInfo is present.
        KingdomInfo kingdom = Data.Get<KingdomInfo>("kingdom");
        var texts = Language.Kingdom_Dialog;
        AddCompactControl(AddChild(new DialogCaptionControl(texts.Connected_Win_Name_DataOfKingdom)));
        DynamicControl back = AddChild(new ModalBackground());
        AddCompactControl(back.AddChild(new VBorderSpacingControl(7)));
        if (kingdom != null)
        {
            AddCompactControl(back.AddChild(new TextInfoContent(texts.NumberOfKingdom + " " + kingdom.Id + "\n" + texts.Connected_Win_Name_NameOfKingdom + " " + kingdom.Name)));
            var goTo = new TextWithOrnamentAndButton(string.Empty, Language.Bookmarks_Dialog.GoToCoordinates);
            // The map target is the point (0, 0) with the kingdom's id as its third component. The
            // lambda captures the kingdom read above, so a later change to Data does not move the
            // target.
            goTo.Clicked += () => CoreBase.Game.KingdomManager.NavigateToLocation(new Point(0, 0, kingdom.Id), true);
            AddCompactControl(back.AddChild(goTo));
        }
        AddCompactControl(back.AddChild(new VBottomBorderSpacingControl(20)));
    }
}

/// <summary>
/// The player's bookmarks: each with its place and name; a row shows the place on the map. With
/// "addMode" the list is opened from a letter, and a row puts its place in the letter
/// ("onlyAlliance" keeps the list to bookmarks of alliance members). The list follows the
/// bookmarks the server sends.
/// </summary>
public class BookmarksPanel : CaptionPanel
{
    /// <summary>
    /// Kept as a field so that Fill can clear and refill the same list each time the server reports
    /// a bookmark change.
    /// </summary>
    private Scroll _scroll;

    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.Bookmarks_Dialog.Bookmarks;
        AddChild(new VBorderSpacingControl(7));
        DynamicControl background = AddChild(new BackgroundControl());
        background.IsFlexibleHeight = true;
        background.AddChild(new VBorderSpacingControl(20));
        _scroll = new Scroll();
        _scroll.IsFlexibleHeight = true;
        background.AddChild(_scroll);
        // Fill runs once before the handler is attached, so the panel shows the current bookmarks
        // at once. From then on, every change of any kind rebuilds the whole list.
        Fill();
        CoreBase.Server.User.BookmarksChanged += BookmarksChangedHandler;
        AddChild(new VBottomBorderSpacingControl(7));
    }

    public override void Clean()
    {
        // The handler is removed before the base cleanup; otherwise the server event would keep
        // referencing the closed panel and go on calling Fill on its scroll.
        CoreBase.Server.User.BookmarksChanged -= BookmarksChangedHandler;
        base.Clean();
    }

    private void BookmarksChangedHandler(UpdateTypes type, Server.SocketEventData data)
    {
        Fill();
    }

    private void Fill()
    {
        var texts = Language.Bookmarks_Dialog;
        // Every row is removed first, so a refill never leaves duplicate rows, whatever kind of
        // change was reported.
        _scroll.CleanChilds();
        bool addMode = Data.Get<bool>("addMode");
        if (addMode)
        {
            _scroll.AddChild(new TextInfoContent(texts.YouCanAddBookmarkAndComment));
        }
        bool onlyAlliance = Data.Get<bool>("onlyAlliance");
        int count = 0;
        foreach (BookmarkData bookmark in CoreBase.Game.User.BookmarksByPoint.Values)
        {
            // With "onlyAlliance", a bookmark is skipped when it has no user, when its user has no
            // alliance, or when the alliance id is 0. Skipped bookmarks do not count toward the
            // empty message.
            if (onlyAlliance && (bookmark.User == null || bookmark.User.Alliance == null || bookmark.User.Alliance.Id == 0))
            {
                continue;
            }
            // A local copy made inside the loop keeps each click handler tied to its own bookmark.
            BookmarkData each = bookmark;
            var item = new TextWithOrnamentAndButton(each.Name + " " + Helper.CoordToUIString(each.Point, true), addMode ? Language.Common.Select : texts.GoToCoordinates);
            // In add mode, the click hands the point to MailManager for the letter and goes back
            // one panel. Otherwise, the click moves the map to the bookmark.
            if (addMode)
            {
                item.Clicked += () =>
                {
                    CoreBase.Game.MailManager.SelectBookmark(each.Point);
                    PanelManager.Back();
                };
            }
            else
            {
                item.Clicked += () => CoreBase.Game.KingdomManager.NavigateToLocation(each.Point, true);
            }
            _scroll.AddChild(item);
            count++;
        }
        // The empty message shows both when there are no bookmarks and when the alliance filter
        // hides all of them.
        if (count == 0)
        {
            _scroll.AddChild(new TextInfoContent(texts.NoBookmarksAreMade));
        }
    }
}

/// <summary>
/// The details of one reinforcement standing in the town, with Send back.
/// </summary>
public class EmbassyReinforceDetailsPanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        // All of the details come from EmbassyItemSelectedContent between two 7-unit spacers; this
        // panel adds only the caption.
        Caption = Language.Embassy_Dialog.Connected_Win_Name;
        AddChild(new VBorderSpacingControl(7));
        AddChild(new EmbassyItemSelectedContent());
        AddChild(new VBottomBorderSpacingControl(7));
    }
}

/// <summary>
/// A place tapped on the world map (WorldLocation): the player who holds it and, on another's
/// place, an attack or a spy mission; a gold mine also offers its information.
/// </summary>
public class WorldLocationDialog : CompactDialog
{
    protected override void CreateControls()
    {
        base.CreateControls();
        // Every input comes from Data.WorldLocation. When the location has no data, only the
        // coordinate caption and the spacers are shown.
        WorldLocationData location = Data.WorldLocation;
        AddCompactControl(AddChild(new DialogCaptionControl(Language.Locations_Dialog.Coordinates + " " + Helper.CoordToUIString(location.Point, true))));
        DynamicControl back = AddChild(new ModalBackground());
        AddCompactControl(back.AddChild(new VBorderSpacingControl(7)));
        if (location.Data != null)
        {
            // A place that DataHelper.IsResourceLocation reports as a resource place gets the
            // resource variant of the holder block; every other place gets the plain one.
            AddCompactControl(back.AddChild(DataHelper.IsResourceLocation(location) ? new WorldUserInfoResourceBlock() : new WorldUserInfoBlock()));
            if (location.Data.Type == LocationType.WorldGoldMine)
            {
                var info = new TextWithOrnamentAndButton(Language.Locations_Dialog.InfoGoldMine_TextCaption, Language.Common.Info);
                // The info dialog receives the location's data under the key "location" and is
                // resolved through IoCSetup.
                info.Clicked += () =>
                {
                    PanelData data = new PanelData();
                    data.Set("location", location.Data);
                    PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<InfoDialog>(), data);
                };
                AddCompactControl(back.AddChild(info));
            }
            // Attack and spy buttons appear only on places that are not the player's own. Both
            // open the send-troops panel for the same location and differ only in march type.
            if (!location.IsMyLocation)
            {
                var attack = new TextWithOrnamentAndButton(string.Empty, Language.Common.Attack);
                attack.Clicked += () => PanelManager.ShowWorldSendTroopsPanel(location, MarchType.Attack);
                AddCompactControl(back.AddChild(attack));
                var spy = new TextWithOrnamentAndButton(string.Empty, Language.Common.Spy);
                spy.Clicked += () => PanelManager.ShowWorldSendTroopsPanel(location, MarchType.Spy);
                AddCompactControl(back.AddChild(spy));
            }
        }
        AddCompactControl(back.AddChild(new VBottomBorderSpacingControl(20)));
    }
}

/// <summary>
/// Sends troops of the town (CityId) to a place of the world map (WorldLocation) as a march of
/// "marchType": the hero, a count of each unit, and the bar of the chosen units against the units a
/// march can hold. An attack or a spy mission under the player's peace treaty asks first.
/// </summary>
public class WorldSendTroopsPanel : CaptionPanel
{
    /// <summary>
    /// One item per unit kind of the town, kept so that SendClick can read each selected count.
    /// </summary>
    private readonly List<WorldSendUnitItem> _units = new List<WorldSendUnitItem>();
    private SendHeroBlock _hero;

    protected override void CreateControls()
    {
        base.CreateControls();
        var texts = Language.Attack_Dialog;
        Caption = Data.Get<MarchType>("marchType") == MarchType.Spy ? texts.Win_Name_Espionage : texts.Win_Name;
        AddChild(new VBorderSpacingControl(7));
        DynamicControl background = AddChild(new BackgroundControl());
        background.IsFlexibleHeight = true;
        // The march limit for the town is read once, when the panel is built, and the bar starts
        // at 0 of it.
        int capacity = DataHelper.GetMaxMarchUnit(Data.CityId);
        ReinforcementUnitsContent bar = background.AddChild(new ReinforcementUnitsContent(null, texts.Number + "/" + texts.Capacity));
        bar.UpdateBlock(0, capacity);
        _hero = background.AddChild(new SendHeroBlock());
        Scroll scroll = new Scroll();
        scroll.IsFlexibleHeight = true;
        background.AddChild(scroll);
        foreach (Data.UnitData unit in Data.City.Units.Values)
        {
            var item = new WorldSendUnitItem(unit, true);
            // Each item's change event passes its count change, together with the same fixed
            // capacity, to the bar.
            item.Changed += (id, deltaCount, deltaCapacity) => bar.UpdateBlock(deltaCount, capacity);
            _units.Add(item);
            scroll.AddChild(item);
        }
        var send = new TextWithOrnamentAndButton(string.Empty, Language.Common.Send);
        send.Clicked += SendClick;
        background.AddChild(send);
        AddChild(new VBottomBorderSpacingControl(7));
    }

    private void SendClick()
    {
        // Only unit kinds with a selected count above 0 are sent; for example, counts of 5, 0 and
        // 3 give a map with two entries.
        var units = new Dictionary<UnitId, int>();
        foreach (WorldSendUnitItem item in _units)
        {
            if (item.SelectedCount > 0)
            {
                units[item.Unit.Id] = item.SelectedCount;
            }
        }
        // With nothing selected, an alert is shown whose button goes back, and no march is sent.
        if (units.Count == 0)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention, Language.Message.YouHaveToChooseAtLeast1Warrior, PanelManager.Back, Language.Common.Close);
            return;
        }
        // The march type, town, target point and hero flag are read now and captured by the
        // closure, so a send run later from the confirmation dialog uses the values of this click.
        MarchType type = Data.Get<MarchType>("marchType");
        int cityId = Data.CityId;
        Point point = Data.WorldLocation.Point;
        bool hero = _hero.SendHero;
        Action send = () =>
        {
            CoreBase.Server.March.Send(cityId, type, point, hero, units);
            PanelManager.CloseAll();
        };
        Data.BoostData peaceTreaty;
        // Only attacks and spy missions are checked, and only a PeaceTreaty boost with time left
        // triggers the question. Its yes action runs the same send; its no action just goes back.
        if ((type == MarchType.Attack || type == MarchType.Spy) && CoreBase.Game.User.Boosts.TryGetValue(BoostType.PeaceTreaty, out peaceTreaty) && peaceTreaty.RemainingTime > 0)
        {
            PanelData data = new PanelData();
            data.Set("caption", Caption);
            data.Set("yesText", Language.Common.Yes);
            data.Set("yesAction", send);
            data.Set("noText", Language.Common.Noo);
            data.Set("noAction", (Action)PanelManager.Back);
            PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<DeactivateDefenceDialog>(), data);
            return;
        }
        // With no running treaty, or for other march types, the march is sent and all panels close
        // at once.
        send();
    }

    /// <summary>
    /// The town's hero, sent with the march while selected.
    /// </summary>
    public class SendHeroBlock : WorldSendHeroBlock
    {
    }
}
