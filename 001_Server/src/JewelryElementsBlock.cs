/*
 * Builds the scrollable grid of the user's jewels for the combination panel. CreateJewels turns
 * the user's jewel table into one model per type and class, sorts the models by count and lays
 * them out four per row in a scroll. When there are none, it shows a warning instead. Rows that
 * change visibility fire the scroll's event, which creates or removes the real tiles. The grid is
 * rebuilt from scratch on every CraftManager jewel change, and tile clicks are passed on through
 * OnJewelClickEvent.
 */
using UnityEngine;
using System.Linq;
using Braredex.Common;
using System.Collections.Generic;

public class JewelryElementModel
{
	public JewelryElementModel(int type, MaterialClassType classType, int count)
	{
		Type = type;
		Class = classType;
		Count = count;
	}

	public MaterialClassType Class { get; private set; }

	public int Type { get; private set; }

	public int Count { get; private set; }
}

public class JewelryElementsBlock : DynamicControl
{
	private Scroll _scroll = null;
	private DynamicControl _warning = null;

	private SpacingControl _topControl = null;
	private SpacingControl _bottomControl = null;

	private SpacingControl _container = null;

	public event Parameter3Handler<int, MaterialClassType, int> OnJewelClickEvent;

	public JewelryElementsBlock() : base("BuildingsPanel/Jewelry/JewelBackgroundControl")
	{
		_layoutType = LayoutType.Vertical;
	}

	public void ResetJewels()
	{
		RemoveJewels();
		CreateJewels();
	}

	protected override void CreateControls()
	{
		base.CreateControls();

		// This subscription is removed in Clean; after that, jewel changes no longer rebuild the
		// grid.
		CoreBase.Game.CraftManager.JewelChanged += UpdateJewels;

		_topControl = new VBorderSpacingControl(25);
		_bottomControl = new VBorderSpacingControl(15);

		_container = new SpacingControl();

		AddChild(_topControl);
		AddChild(_container);
		AddChild(_bottomControl);

		ResetJewels();
	}

	public override void Clean()
	{
		OnJewelClickEvent = null;
		CoreBase.Game.CraftManager.JewelChanged -= UpdateJewels;

		if (_scroll != null)
		{
			_scroll.ItemVisibleChanged -= ScrollOnItemVisibleChanged;
		}

		base.Clean();
	}

	public void HighlightChosenJewel(int type, MaterialClassType classType)
	{
		// Relies on _scroll, which exists only when the last rebuild found at least one jewel.
		var jewels = _scroll.GetChilds<HorizontalLayout>();

		foreach (var container in jewels)
		{
			var tiles = container.GetChilds<JewelryElementContent>();

			foreach (var tile in tiles)
			{
				if (tile.Type == type && tile.ClassType == classType)
				{
					tile.Highlight(true);
				}
				else
				{
					tile.Highlight(false);
				}
			}
		}
	}

	private void UpdateJewels()
	{
		ResetJewels();
	}

	private void CreateJewels()
	{
		var models = new List<JewelryElementModel>();
		var count = 0;

		foreach (var jewel in CoreBase.Game.User.Jewels)
		{
			foreach (var jewelClass in jewel.Value.Classes)
			{
				models.Add(new JewelryElementModel(jewel.Key, jewelClass.Key, jewelClass.Value));
			}
		}

		// Sorts in descending count order: counts 3, 10 and 5 end up as 10, 5, 3.
		models.Sort((it1, it2) => it2.Count - it1.Count);

		if (models.Count == 0)
		{
			if (_warning == null)
			{
				_warning = new DynamicControl("BuildingsPanel/Jewelry/NoJewelsWarning");
			}

			_container.AddChild(_warning);
			_warning.PreferableSize.Y = PreferableSize.Y;
		}
		else
		{
			_scroll = new Scroll
			{
				DisableInvisibleItems = true
			};

			// Rows report visibility changes through ItemVisibleChanged, which creates or removes
			// the real tiles.
			_scroll.ItemVisibleChanged += ScrollOnItemVisibleChanged;

			_container.AddChild(_scroll);

			var line = CreateLine();
			_scroll.AddChild(line);

			foreach (var jewelModel in models)
			{
				var tile = new JewelryElementContent(jewelModel.Class, jewelModel.Type, Language.Jewellery_Dialog.StoneName[jewelModel.Type], jewelModel.Count);
				tile.OnClickEvent += TileClickHandler;
				line.AddChild(new SpacingControl(15, 225));
				line.AddChild(tile);

				count++;
				// After every fourth tile a new row is opened, so with exactly 8 jewels the grid
				// ends in a row holding only its leading spacer.
				if (count >= 4)
				{
					line = CreateLine();
					_scroll.AddChild(line);
					count = 0;
				}
			}

			_scroll.Update();
			_container.PreferableSize.Y = PreferableSize.Y;
		}

		_container.Update();
	}

	private void ScrollOnItemVisibleChanged(DynamicControl target, bool isVisible)
	{
		var line = target as HorizontalLayout;
		if (line != null)
		{
			var jewels = line.GetChilds<JewelryElementContent>();

			for (var i = 0; i < jewels.Count; i++)
			{
				if (isVisible)
				{
					jewels[i].Create();
				}

				else
				{
					jewels[i].Remove();
				}
			}

		}
	}

	private void TileClickHandler(int type, MaterialClassType classtype, int count)
	{
		if (OnJewelClickEvent != null)
		{
			OnJewelClickEvent(type, classtype, count);
		}
	}

	private void RemoveJewels()
	{
		if (_warning != null)
		{
			_container.RemoveChild(_warning);
			_warning.Clean();
			_warning = null;
		}

		if (_scroll != null)
		{
			_container.RemoveChild(_scroll);
			// The scroll's children are cleaned before the scroll itself, then the container is
			// emptied of whatever else it holds.
			_scroll.CleanChilds();
			_scroll.Clean();
			_scroll = null;
		}

		_container.CleanChilds();
	}

	private HorizontalLayout CreateLine()
	{
		// Each row starts with a 40 by 10 spacer as its left margin.
		var line = new HorizontalLayout(HorizontalAnchor.Left);
		line.AddChild(new SpacingControl(40, 10));

		return line;
	}
}
