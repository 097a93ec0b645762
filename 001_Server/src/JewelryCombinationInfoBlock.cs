/*
 * Hosts one state panel at a time inside the combination info area. SetState discards the current
 * content, then builds the block matching the requested InfoState and adds it as a child.
 */
using Braredex.Common;
using UnityEngine;

public class JewelryCombinationInfoBlock : DynamicControl
{
	private DynamicControl _currentStateContent;
	public InfoState CurrentState;

	public JewelryCombinationInfoBlock() : base("BuildingsPanel/Jewelry/Combination/InfoControl/CombinationInfoControl"){}

	public void SetState(InfoState state, PanelData data = null)
	{
		CurrentState = state;

		// The old block is cleaned and the layout updated before the new one is added, so two
		// states never share the area.
		if (_currentStateContent != null)
		{
			_currentStateContent.Clean();
			_currentStateContent = null;
			Update();
		}

		switch (state)
		{
			case InfoState.CombineInfoBlock:
				_currentStateContent = new CombineInfoBlock();
				break;
			case InfoState.LevelError:
				_currentStateContent = new LevelErrorBlock(data);
				break;
			case InfoState.MaxJewelError:
				_currentStateContent = new MaxJewelClassErrorBlock();
				break;
			case InfoState.NotEnoughtJewelError:
				_currentStateContent = new NotEnoughtJewelsErrorBlock();
				break;
			case InfoState.ReadyToCombine:
				_currentStateContent = new ReadyToCombineBlock(data);
				break;
			case InfoState.Result:
				_currentStateContent = new CombineResultBlock(data);
				break;
			// Unlisted values leave the area empty while CurrentState still records the new state.
			default:
				return;
		}

		AddChild(_currentStateContent);
	}

	public enum InfoState
	{
		LevelError,
		MaxJewelError,
		NotEnoughtJewelError,
		ReadyToCombine,
		CombineInfoBlock,
		Result
	}
}
