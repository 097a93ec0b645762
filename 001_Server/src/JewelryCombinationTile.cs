/*
 * Draws one slot of the combination layout at a fixed position, kept out of automatic layout.
 * CreateControls caches the tile sprites and the class sprite from the prefab. SetEnabled then
 * clears the textures and sets the class sprite name. A filled slot is tinted white and shows the
 * stone icon and class colour; a disabled slot is tinted red and its class marker is hidden.
 */
using Debug = UnityEngine.Debug;
using Vector3 = UnityEngine.Vector3;
using Object = UnityEngine.Object;
using Component = UnityEngine.Component;
using Ionic.Zlib;
using System.Collections.Generic;
using System;
using UnityEngine;
using Braredex.Reflection;
using Braredex.Common;
using Braredex.Vikings.SocialContacts;
using Braredex.Vikings;
using Braredex.Vikings.SocialNetwork;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.Common;

public class JewelryCombinationTile : DynamicControl
{
	private UISprite[] _tileContainer = null;
	private UISprite _classSprite = null;

	private readonly EZData.Property<Vector3> _privatePositionProperty = new EZData.Property<Vector3>();
	private readonly EZData.Property<string> _privateClassSpriteProperty = new EZData.Property<string>();
	private readonly EZData.Property<Texture2D> _privateClassTextureProperty = new EZData.Property<Texture2D>();
	private readonly EZData.Property<Texture2D> _privateTextureProperty = new EZData.Property<Texture2D>();

	public JewelryCombinationTile(Vector3 position) : base("BuildingsPanel/Jewelry/Combination/CombineElement")
	{
		Position = position;
		// The position comes from the caller, so the layout must not move this tile.
		ExcludeFromLayout = true;
	}

	public EZData.Property<Vector3> PositionProperty
	{
		get
		{
			return _privatePositionProperty;
		}
	}

	public Vector3 Position
	{
		get
		{
			return PositionProperty.GetValue();
		}
		set
		{
			PositionProperty.SetValue(value);
		}
	}

	public EZData.Property<string> ClassSpriteProperty
	{
		get
		{
			return _privateClassSpriteProperty;
		}
	}

	public string ClassSprite
	{
		get
		{
			return ClassSpriteProperty.GetValue();
		}
		set
		{
			ClassSpriteProperty.SetValue(value);
		}
	}

	public EZData.Property<Texture2D> ClassTextureProperty
	{
		get
		{
			return _privateClassTextureProperty;
		}
	}

	public Texture2D ClassTexture
	{
		get
		{
			return ClassTextureProperty.GetValue();
		}
		set
		{
			ClassTextureProperty.SetValue(value);
		}
	}

	public EZData.Property<Texture2D> TextureProperty
	{
		get
		{
			return _privateTextureProperty;
		}
	}

	public Texture2D Texture
	{
		get
		{
			return TextureProperty.GetValue();
		}
		set
		{
			TextureProperty.SetValue(value);
		}
	}

	protected override void CreateControls()
	{
		base.CreateControls();

		// All sprites under TileContainer are tinted together by SetEnabled.
		_tileContainer = Instance.transform.Find("TileContainer").GetComponentsInChildren<UISprite>();
		_classSprite = Instance.transform.Find("MaterialClass").GetComponent<UISprite>();
	}

	public void SetEnabled(bool enabled, int type, MaterialClassType classType)
	{
		// Old images are cleared first, so a slot switched to empty or disabled shows no leftover
		// icon.
		CleanTextures();

		SetImage(ClassTextureProperty, null);
		SetImageFromResource(ClassTextureProperty, null, false, false);
		// The class sprite name is set before the null check, so it is bound even when SetEnabled
		// runs before CreateControls has found the sprites.
		SetJewelClass(classType);

		if (_tileContainer == null || _classSprite == null)
		{
			return;
		}

		if (enabled)
		{
			foreach (var sprite in _tileContainer)
			{
				sprite.color = new Color(1.0f, 1.0f, 1.0f);
			}

			// A type of 0 marks an empty slot: the tile stays white but has no class marker or
			// icon.
			if (type != 0)
			{
				_classSprite.gameObject.SetActive(true);
				Color color;
				// The class colour comes as a hex string and is converted for the sprite tint.
				NguiColorBinding.HexToColor(DataHelper.GetMaterialClassTypeColor(classType), out color);
				_classSprite.color = color;

				SetImage(TextureProperty, CoreBase.Game.Dictionary.Jewels[type].GetIconByLevel((int)classType));
				SetImageFromResource(ClassTextureProperty, "materialClassBackground/material_background"+(int)classType , false, false);
			}
			else
			{
				_classSprite.gameObject.SetActive(false);
			}
		}
		else
		{
			foreach (var sprite in _tileContainer)
			{
				sprite.color = new Color(1.0f, 0.0f, 0.0f);
			}

			_classSprite.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Values outside the six listed classes leave ClassSprite as it was.
	/// </summary>
	private void SetJewelClass(MaterialClassType classType)
	{
		switch (classType)
		{
			case MaterialClassType.Simple:
				ClassSprite = "Simple";
				break;
			case MaterialClassType.Usual:
				ClassSprite = "Usual";
				break;
			case MaterialClassType.Unusual:
				ClassSprite = "Unusual";
				break;
			case MaterialClassType.Magic:
				ClassSprite = "Magic";
				break;
			case MaterialClassType.Epic:
				ClassSprite = "Epic";
				break;
			case MaterialClassType.Legendary:
				ClassSprite = "Legendary";
				break;
		}
	}
}
