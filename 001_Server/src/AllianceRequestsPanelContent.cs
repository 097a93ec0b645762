/*
 * Shows a scrollable list of alliance requests of one message type, driven by server events.
 * CreateControls builds the scroll, subscribes to three alliance events and then asks the server
 * for the requests. Info events merge new entries into _requestDatas by Key and rebuild every row
 * newest first. Remove events drop rows by Key. When nothing is left, the scroll is replaced by a
 * "no applications" message, and AddRequests builds a new scroll when data arrives again. Clean
 * reports the remaining row count through UpdateCounters and unsubscribes.
 */
using System;
using System.Collections.Generic;

using Data;

using Braredex.Vikings.Server.API;

using UnityEngine;


public class AllianceRequestsPanelContent : AllianceChangeInfoControl
{
  /// <summary>
  /// Incoming requests whose Type differs from this value are skipped.
  /// </summary>
  private readonly MessageType _requestType;
  private Scroll _scroll;
  /// <summary>
  /// Row controls keyed by request Key; rebuilt on every info event and used by RemoveRequests to
  /// find the row to clean.
  /// </summary>
  private Dictionary<string, AllianceRequestsControl> _requests;
  /// <summary>
  /// Request data gathered across info events; unlike _requests it is not cleared in AddRequests,
  /// so entries stay until a remove event drops their Key.
  /// </summary>
  private List<AllianceRequestData> _requestDatas;

  public ParameterHandler<int> UpdateCounters;

  public AllianceRequestsPanelContent(MessageType requestType)
    : base("EmptyControlWithBackground")
  {
    _requestType = requestType;
  }

  public override void Clean()
  {
    base.Clean();

    // _requests is created in CreateControls; its Count here is the number of rows still shown.
    if (UpdateCounters != null)
      UpdateCounters(_requests.Count);

    CoreBase.Server.Alliance.RequestsInfo -= RequestsInfoHandler;
    CoreBase.Server.Alliance.RequestsRemove -= RequestsRemoveHandler;
    CoreBase.Server.Alliance.RequestsByRemove -= RequestsByRemoveHandler;
  }

  protected override void CreateControls()
  {
    base.CreateControls();

    IsFlexibleWidth = IsFlexibleHeight = true;

    CreateScroll();

    _requests = new Dictionary<string, AllianceRequestsControl>();
    _requestDatas = new List<AllianceRequestData>();

    CoreBase.Server.Alliance.RequestsInfo += RequestsInfoHandler;
    CoreBase.Server.Alliance.RequestsRemove += RequestsRemoveHandler;
    CoreBase.Server.Alliance.RequestsByRemove += RequestsByRemoveHandler;

    // The handlers are attached before the request, so the reply reaches RequestsInfoHandler.
    CoreBase.Server.Alliance.GetAllianceRequests();
  }

  protected virtual void AddTopScrollSpacing()
  {
    // 42 / 3 is integer division and gives 14.
    AddChild(new VBorderSpacingControl(42 / 3));
  }

  protected virtual void AddBottomScrollSpacing()
  {
    AddChild(new VBorderSpacingControl(42 / 3));
  }

  private void AddRequests(AllianceRequestEventData allianceRequestData)
  {
    LockUpdate();

    if (_scroll != null)
    {
      _scroll.CleanChilds();
      _scroll.ResetPosition();
    }

    // Every row is rebuilt below from _requestDatas, so the old rows and dictionary entries are
    // discarded first.
    _requests.Clear();

    foreach (var data in allianceRequestData.List)
    {
      if (data.Type != _requestType) continue;

      var isAdd = true;
      // Linear check by Key, so a request already held is not added twice; receiving keys A,B and
      // then A,C leaves A,B,C.
      foreach (var requestData in _requestDatas)
      {
        if (data.Key == requestData.Key)
        {
          isAdd = false;
          break;
        }
      }

      if (isAdd)
        _requestDatas.Add(data);
    }

    if (_requestDatas.Count != 0)
    {
      // _scroll is null once AddMessage has shown the empty message; CleanChilds removes that
      // message before a new scroll and its spacing are added.
      if (_scroll == null)
      {
        CleanChilds();

        CreateScroll();
      }

      // Comparing y to x sorts by Date descending, so the newest request comes first.
      _requestDatas.Sort((x, y) => y.Date.CompareTo(x.Date));

      for (var i = 0; i < _requestDatas.Count; i++)
      {
        var control = new AllianceRequestsControl(_requestDatas[i]);
        // Keys are unique here because of the duplicate check above, so Add does not meet an
        // existing key.
        _requests.Add(_requestDatas[i].Key, control);
        _scroll.AddChild(control);
      }
    }
    else
    {
      AddMessage();
    }

    LockUpdate(false);
  }

  private void CreateScroll()
  {
    if (_scroll == null)
      _scroll = new Scroll();

    AddTopScrollSpacing();

    AddChild(_scroll);

    AddBottomScrollSpacing();

    _scroll.DisableInvisibleItems = true;

    _scroll.ItemVisibleChanged += ItemVisibleChangedHandler;
  }

  private void RemoveRequests(AllianceRequestEventData data)
  {
    if (_requests == null)
    {
      return;
    }

    // Keys with no row, such as requests of another type, are skipped.
    for (var i = 0; i < data.List.Count; ++i)
    {
      var request = data.List[i];

      if (!_requests.ContainsKey(request.Key))
      {
        continue;
      }

      _requests[request.Key].Clean();
      _requests.Remove(request.Key);

      foreach (var requestData in _requestDatas)
      {
        if (requestData.Key == request.Key)
        {
          // Breaking right after Remove stops the foreach before it continues over the changed
          // list.
          _requestDatas.Remove(requestData);
          break;
        }
      }
    }

    // After the last row is removed, the panel switches to the empty message.
    if (_scroll != null && _scroll.ChildCount == 0)
    {
      AddMessage();
    }

    Parent.Update();
  }

  private void AddMessage()
  {
    // Detaching the handler before _scroll is dropped stops the old scroll from calling back.
    if (_scroll != null)
      _scroll.ItemVisibleChanged -= ItemVisibleChangedHandler;

    CleanChilds();

    _scroll = null;

    var message = AddChild(new MessageBlock(Language.Alliance_PlayerIn_Dialog.NoApplications));

    message.IsFlexibleHeight = true;
  }

  private void RequestsInfoHandler(AllianceRequestEventData allianceRequestData)
  {
    CoreBase.Log("Add requests INFO HANDLER");
    AddRequests(allianceRequestData);
  }

  private void RequestsRemoveHandler(AllianceRequestEventData data)
  {
    CoreBase.Log("REMOVE REQUEST");
    RemoveRequests(data);
  }

  private void RequestsByRemoveHandler(AllianceRequestEventData data)
  {
    CoreBase.Log("REMOVE REQUEST");
    // Both remove events take the same removal path.
    RemoveRequests(data);
  }

  private void ItemVisibleChangedHandler(DynamicControl control, bool visible)
  {
    CoreBase.Log("Visible Change Handler");
    // Children that are not request rows are ignored.
    var item = control as AllianceRequestsControl;
    if (item == null) return;
    item.SetContentVisible(visible);
  }
}
