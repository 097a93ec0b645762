/*
 * One clickable jewel tile in the combination inventory, showing a stone's icon, class background,
 * formatted count and coloured name. The constructor resolves images from the jewel dictionary.
 * CreateControls, run once the prefab instance exists, wires event forwarding to the parent, tints
 * the class sprite and fills the text properties. MaterialClick reports the tile's type, class and
 * count through OnClickEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using Braredex.Common;

public class JewelryElement : DynamicControl
{
	private readonly string _name;
	private readonly int _type;
	private readonly MaterialClassType _classType;
	private readonly int _count;

	private UISprite _classSprite;

	private readonly EZData.Property<string> _privateCountProperty = new EZData.Property<string>();
	private readonly EZData.Property<string> _privateNameProperty = new EZData.Property<string>();
	private readonly EZData.Property<int> _privateQualityProperty = new EZData.Property<int>();
	private readonly EZData.Property<UnityEngine.Texture2D> _privateImageProperty = new EZData.Property<UnityEngine.Texture2D>();
	private readonly EZData.Property<UnityEngine.Texture2D> _privateMaterialClassProperty = new EZData.Property<UnityEngine.Texture2D>();
	private readonly EZData.Property<bool> _privateSelectedProperty = new EZData.Property<bool>();

	public event OnClick OnClickEvent;
	/// <summary>
	/// Read only in CreateControls to pick the name colour, so it has to be set before the controls
	/// are created.
	/// </summary>
	public bool Enable = true;

	public JewelryElement(MaterialClassType classType, int type, string name, int count) : base("BuildingsPanel/Jewelry/Combination/JewelTile")
	{
		_type = type;
		_classType = classType;
		_name = name;
		_count = count;

		// A class whose numeric value is 0 gets no class background image.
		if (classType != 0)
		{
			SetImageFromResource(MaterialClassProperty, "materialClassBackground/material_background"+(int)classType, false, false);
		}

		// The icon is set only when the dictionary knows the type and returns a non-empty icon for
		// this class level; otherwise ImageProperty keeps its default.
		if (CoreBase.Game.Dictionary.Jewels.ContainsKey(type))
		{
			var icon = CoreBase.Game.Dictionary.Jewels[type].GetIconByLevel((int) _classType);
			if (!string.IsNullOrEmpty(icon))
			{
				SetImage(ImageProperty, icon);
			}
		}
	}

	public EZData.Property<string> CountProperty
	{
		get
		{
			return _privateCountProperty;
		}
	}

	public string Count
	{
		get
		{
			return CountProperty.GetValue();
		}
		set
		{
			CountProperty.SetValue(value);
		}
	}

	public EZData.Property<string> NameProperty
	{
		get
		{
			return _privateNameProperty;
		}
	}

	public string Name
	{
		get
		{
			return NameProperty.GetValue();
		}
		set
		{
			NameProperty.SetValue(value);
		}
	}

	public EZData.Property<int> QualityProperty
	{
		get
		{
			return _privateQualityProperty;
		}
	}

	public int Quality
	{
		get
		{
			return QualityProperty.GetValue();
		}
		set
		{
			QualityProperty.SetValue(value);
		}
	}

	public EZData.Property<Texture2D> ImageProperty
	{
		get
		{
			return _privateImageProperty;
		}
	}

	public Texture2D Image
	{
		get
		{
			return ImageProperty.GetValue();
		}
		set
		{
			ImageProperty.SetValue(value);
		}
	}

	public EZData.Property<Texture2D> MaterialClassProperty
	{
		get
		{
			return _privateMaterialClassProperty;
		}
	}

	public Texture2D MaterialClass
	{
		get
		{
			return MaterialClassProperty.GetValue();
		}
		set
		{
			MaterialClassProperty.SetValue(value);
		}
	}

	public EZData.Property<bool> SelectedProperty
	{
		get
		{
			return _privateSelectedProperty;
		}
	}

	public bool Selected
	{
		get
		{
			return SelectedProperty.GetValue();
		}
		set
		{
			SelectedProperty.SetValue(value);
		}
	}

	public void MaterialClick()
	{
		SoundManager.Instance.PlaySoundByName("tap_material");
		// The values come from the constructor arguments, not from the bound properties, so the
		// reported count is the raw number rather than the formatted text.
		OnClickEvent(_type, _classType, _count);
	}

	protected override void CreateControls()
	{
		base.CreateControls();

		// UIForwardEvents, when the prefab has it, sends this tile's UI events on to the parent's
		// game object.
		var forwarde = Instance.GetComponent(typeof(UIForwardEvents)) as UIForwardEvents;
		if (forwarde != null)
		{
			forwarde.target = Parent.Instance.gameObject;
		}

		_classSprite = Instance.transform.Find("MaterialClass").GetComponent<UISprite>();
		Color color;
		NguiColorBinding.HexToColor(DataHelper.GetMaterialClassTypeColor(_classType), out color);
		_classSprite.color = color;

		// Helper.FormatNumberWithSeparator formats the count for display only; the raw number
		// stays in _count.
		Count = Helper.FormatNumberWithSeparator(_count);
		Name = (Enable ? "[7D7D7D]" : "[FF0000]") + _name;
	}

	public delegate void OnClick(int type, MaterialClassType classType, int count);
}
