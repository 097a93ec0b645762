/*
 * Shows the outcome of a jewel combination. CreateControls reads the jewel type and the resulting
 * class from the PanelData given at construction. It then fills three EZData properties with the
 * stone icon, the class background and a coloured two-line name. The instance stays inactive while
 * it is filled and its anchors are recomputed, and is switched back on only at the end.
 */
using UnityEngine;
using Braredex.Common;

public class CombineResultBlock : DynamicControl
{
	private readonly PanelData _data;

	private readonly EZData.Property<Texture2D> _privateOutputMaterialImageProperty = new EZData.Property<Texture2D>();
	private readonly EZData.Property<string> _privateOutputMaterialNameProperty = new EZData.Property<string>();
	private readonly EZData.Property<Texture2D> _privateOutputMaterialClassProperty = new EZData.Property<Texture2D>();

	public CombineResultBlock(PanelData data) : base("BuildingsPanel/Jewelry/Combination/InfoControl/States/CombineResult")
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

		// The data needs a "type" and a "result" entry; JewelryCombinationInfoBlock passes its
		// data on unchanged for the Result state.
		var type = _data.Get<int>("type");
		var result = _data.Get<MaterialClassType>("result");

		var model = CoreBase.Game.Dictionary.Jewels[type];

		SetImage(OutputMaterialImageProperty, model.GetIconByLevel((int)result));
		// The background resource name ends in the class's numeric value, so a class whose value
		// is 3 loads material_background3.
		SetImageFromResource(OutputMaterialClassProperty, "materialClassBackground/material_background"+(int)result, false, false);
		// The name is the stone name, then the class colour tag, a line break and the class name
		// in brackets.
		OutputMaterialName = "[FFF5BB]" + Language.Jewellery_Dialog.StoneName[type] + "[FFF5BB]" + GetColorByMaterialClass(result) + "\n(" + Language.Forge_Dialog.Material_Types[(int)result] + ")";

		UpdateAnchors();
		Instance.SetActive(true);
	}

	/// <summary>
	/// Maps a class to an NGUI colour tag; any value outside the six listed cases yields an empty
	/// string, leaving the text in the preceding colour.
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
