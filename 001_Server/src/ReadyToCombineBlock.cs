/*
 * Preview of a pending combination: the input stone and the stone it will become, each with an
 * icon, a class background and a coloured two-line name. CreateControls fills all six EZData
 * properties from the PanelData given at construction while the instance is inactive. It is shown
 * again only after UpdateAnchors.
 */
using UnityEngine;
using Braredex.Common;

public class ReadyToCombineBlock : DynamicControl
{
	private readonly PanelData _data;

	private readonly EZData.Property<Texture2D> _privateOutputMaterialImageProperty = new EZData.Property<Texture2D>();
	private readonly EZData.Property<Texture2D> _privateInputMaterialImageProperty = new EZData.Property<Texture2D>();
	private readonly EZData.Property<string> _privateInputMaterialNameProperty = new EZData.Property<string>();
	private readonly EZData.Property<string> _privateOutputMaterialNameProperty = new EZData.Property<string>();
	private readonly EZData.Property<Texture2D> _privateInputMaterialClassProperty = new EZData.Property<Texture2D>();
	private readonly EZData.Property<Texture2D> _privateOutputMaterialClassProperty = new EZData.Property<Texture2D>();

	public ReadyToCombineBlock(PanelData data) : base("BuildingsPanel/Jewelry/Combination/InfoControl/States/ReadyToCombine")
	{
		_data = data;
	}

	public EZData.Property<Texture2D> OutputMaterialImageProperty
	{
		get
		{
			return _privateOutputMaterialImageProperty;
		}
	}

	public Texture2D OutputMaterialImage
	{
		get
		{
			return OutputMaterialImageProperty.GetValue();
		}
		set
		{
			OutputMaterialImageProperty.SetValue(value);
		}
	}

	public EZData.Property<Texture2D> InputMaterialImageProperty
	{
		get
		{
			return _privateInputMaterialImageProperty;
		}
	}

	public Texture2D InputMaterialImage
	{
		get
		{
			return InputMaterialImageProperty.GetValue();
		}
		set
		{
			InputMaterialImageProperty.SetValue(value);
		}
	}

	public EZData.Property<string> InputMaterialNameProperty
	{
		get
		{
			return _privateInputMaterialNameProperty;
		}
	}

	public string InputMaterialName
	{
		get
		{
			return InputMaterialNameProperty.GetValue();
		}
		set
		{
			InputMaterialNameProperty.SetValue(value);
		}
	}

	public EZData.Property<string> OutputMaterialNameProperty
	{
		get
		{
			return _privateOutputMaterialNameProperty;
		}
	}

	public string OutputMaterialName
	{
		get
		{
			return OutputMaterialNameProperty.GetValue();
		}
		set
		{
			OutputMaterialNameProperty.SetValue(value);
		}
	}

	public EZData.Property<Texture2D> InputMaterialClassProperty
	{
		get
		{
			return _privateInputMaterialClassProperty;
		}
	}

	public Texture2D InputMaterialClass
	{
		get
		{
			return InputMaterialClassProperty.GetValue();
		}
		set
		{
			InputMaterialClassProperty.SetValue(value);
		}
	}

	public EZData.Property<Texture2D> OutputMaterialClassProperty
	{
		get
		{
			return _privateOutputMaterialClassProperty;
		}
	}

	public Texture2D OutputMaterialClass
	{
		get
		{
			return OutputMaterialClassProperty.GetValue();
		}
		set
		{
			OutputMaterialClassProperty.SetValue(value);
		}
	}

	protected override void CreateControls()
	{
		base.CreateControls();

		Instance.SetActive(false);

		// The data must carry "type", "jewels" and "result"; "jewels" is read as the input stone's
		// class and "result" as the class after combining.
		var type = _data.Get<int>("type");
		var jewels = _data.Get<MaterialClassType>("jewels");
		var result = _data.Get<MaterialClassType>("result");

		// Input and output share one jewel type, so both icons come from the same model at
		// different class levels.
		var model = CoreBase.Game.Dictionary.Jewels[type];

		SetImage(InputMaterialImageProperty, model.GetIconByLevel((int)jewels));
		SetImage(OutputMaterialImageProperty, model.GetIconByLevel((int)result));

		// The background resource ends in the class value, so a class with value 2 loads
		// material_background2.
		SetImageFromResource(InputMaterialClassProperty, "materialClassBackground/material_background"+(int)jewels, false, false);
		SetImageFromResource(OutputMaterialClassProperty, "materialClassBackground/material_background"+(int)result, false, false);

		// Each name is the stone name, then a line break and the class name in brackets, in that
		// class's colour tag.
		InputMaterialName = "[FFF5BB]" + Language.Jewellery_Dialog.StoneName[type] + "[FFF5BB]" + GetColorByMaterialClass(jewels) + "\n(" + Language.Forge_Dialog.Material_Types[(int)jewels] + ")";
		OutputMaterialName = "[FFF5BB]" + Language.Jewellery_Dialog.StoneName[type] + "[FFF5BB]" + GetColorByMaterialClass(result) + "\n(" + Language.Forge_Dialog.Material_Types[(int)result] + ")";

		// Anchors are recomputed before reactivation, so the block appears with its final layout.
		UpdateAnchors();
		Instance.SetActive(true);
	}

	/// <summary>
	/// Returns an NGUI colour tag per class; unlisted values return an empty string, so the class
	/// line keeps the preceding colour.
	/// </summary>
	private string GetColorByMaterialClass(MaterialClassType classType)
	{
		var color = string.Empty;

		switch (classType)
		{
			case MaterialClassType.Legendary:
				return "[efba00]";
			case MaterialClassType.Epic:
				return "[84268f]";
			case MaterialClassType.Magic:
				return "[1860aa]";
			case MaterialClassType.Unusual:
				return "[46870d]";
			case MaterialClassType.Usual:
				return "[ffffff]";
			case MaterialClassType.Simple:
				return "[7d7d7d]";
		}

		return color;
	}
}
