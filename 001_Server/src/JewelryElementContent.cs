/*
 * Lightweight placeholder for a jewel tile. It reserves a fixed 152 by 206 size in the layout and
 * creates the real JewelryElement only on Create, tearing it down on Remove, so the scroll keeps
 * only visible tiles alive.
 */
using System;
using UnityEngine;

public class JewelryElementContent : DynamicControl
{
	public readonly int Type;
	public readonly MaterialClassType ClassType;
	private readonly string _name;
	private readonly int _count;

	private JewelryElement _item;

	public OnClick OnClickEvent;

	public JewelryElementContent(MaterialClassType classType, int type, string name, int count) : base(null)
	{
		Type = type;
		ClassType = classType;
		_name = name;
		_count = count;
	}

	public override Point PreferableSize
	{
		get
		{
			return new Point(152, 206);
		}
	}

	public void Create()
	{
		// Calling Create twice keeps the existing element.
		if (_item != null)
		{
			return;
		}

		_item = new JewelryElement(ClassType, Type, _name, _count);
		_item.OnClickEvent += OnClickHandler;
		AddChild(_item);
	}

	public void Highlight(bool highlight)
	{
		if (_item != null)
		{
			_item.Selected = highlight;
		}
	}

	private void OnClickHandler(int type, MaterialClassType classType, int count)
	{
		OnClickEvent(type, classType, count);
	}

	public void Remove()
	{
		if (_item == null)
		{
			return;
		}

		// Unsubscribing before cleaning stops a removed element from calling back into this
		// placeholder.
		_item.OnClickEvent -= OnClickHandler;
		RemoveChild(_item);
		_item.Clean();
		_item = null;
	}

	protected override void CreateControls()
	{
		base.CreateControls();

		UIWidget.pivot = UIWidget.Pivot.Center;
	}

	public delegate void OnClick(int type, MaterialClassType classType, int count);
}
