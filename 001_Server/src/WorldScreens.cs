using System.Collections.Generic;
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
    protected override void CreateControls()
    {
        base.CreateControls();
        var texts = Language.PlaceOfPower_Title_Dialog;
        Caption = texts.PlaceOfPowerStatus + " " + Data.Get<int>("kingdomId");
        AddChild(new VBorderSpacingControl(7));
        DynamicControl background = AddChild(new BackgroundControl());
        background.IsFlexibleHeight = true;
        background.AddChild(new VBorderSpacingControl(20));
        Scroll scroll = new Scroll();
        scroll.IsFlexibleHeight = true;
        background.AddChild(scroll);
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
        KingdomInfo kingdom = Data.Get<KingdomInfo>("kingdom");
        var texts = Language.Kingdom_Dialog;
        AddCompactControl(AddChild(new DialogCaptionControl(texts.Connected_Win_Name_DataOfKingdom)));
        DynamicControl back = AddChild(new ModalBackground());
        AddCompactControl(back.AddChild(new VBorderSpacingControl(7)));
        if (kingdom != null)
        {
            AddCompactControl(back.AddChild(new TextInfoContent(texts.NumberOfKingdom + " " + kingdom.Id + "\n" + texts.Connected_Win_Name_NameOfKingdom + " " + kingdom.Name)));
            var goTo = new TextWithOrnamentAndButton(string.Empty, Language.Bookmarks_Dialog.GoToCoordinates);
            goTo.Clicked += () => CoreBase.Game.KingdomManager.NavigateToLocation(new Point(0, 0, kingdom.Id), true);
            AddCompactControl(back.AddChild(goTo));
        }
        AddCompactControl(back.AddChild(new VBottomBorderSpacingControl(20)));
    }
}

/// <summary>
/// The player's bookmarks: each with its place and name; a row shows the place on the map. With
/// "addMode" the list is opened to bookmark the place just seen ("onlyAlliance" keeps the list to
/// bookmarks of alliance members).
/// </summary>
public class BookmarksPanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        var texts = Language.Bookmarks_Dialog;
        Caption = texts.Bookmarks;
        AddChild(new VBorderSpacingControl(7));
        DynamicControl background = AddChild(new BackgroundControl());
        background.IsFlexibleHeight = true;
        background.AddChild(new VBorderSpacingControl(20));
        Scroll scroll = new Scroll();
        scroll.IsFlexibleHeight = true;
        background.AddChild(scroll);
        if (Data.Get<bool>("addMode"))
        {
            scroll.AddChild(new TextInfoContent(texts.YouCanAddBookmarkAndComment));
        }
        bool onlyAlliance = Data.Get<bool>("onlyAlliance");
        int count = 0;
        foreach (BookmarkData bookmark in CoreBase.Game.User.BookmarksByPoint.Values)
        {
            if (onlyAlliance && (bookmark.User == null || bookmark.User.Alliance == null || bookmark.User.Alliance.Id == 0))
            {
                continue;
            }
            BookmarkData each = bookmark;
            var item = new TextWithOrnamentAndButton(each.Name + " " + Helper.CoordToUIString(each.Point, true), texts.GoToCoordinates);
            item.Clicked += () => CoreBase.Game.KingdomManager.NavigateToLocation(each.Point, true);
            scroll.AddChild(item);
            count++;
        }
        if (count == 0)
        {
            scroll.AddChild(new TextInfoContent(texts.NoBookmarksAreMade));
        }
        AddChild(new VBottomBorderSpacingControl(7));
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
        Caption = Language.Embassy_Dialog.Connected_Win_Name;
        AddChild(new VBorderSpacingControl(7));
        AddChild(new EmbassyItemSelectedContent());
        AddChild(new VBottomBorderSpacingControl(7));
    }
}
