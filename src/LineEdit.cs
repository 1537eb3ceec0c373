/*
 * Edit panel for the selected LineWidget. Init fills the toggles, colour and radius field from the
 * widget, and OnDisable writes them back, takes the point list from the LineScrollerController and
 * redraws. AddPoint and RemovePoint first copy the scroller's current positions into the widget,
 * so values typed into the rows are kept. They then change the list and rebuild the scroller from
 * the widget.
 */
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LineEdit : MonoBehaviour
{
    public Toggle IgnoreGlobalToggle;
    public DefaultColourWidget LineColourWidget;
    public Toggle RoundToggle;
    public InputField LineRadius;
    public LineScrollerController LineScroller;

    private LineWidget GetLineWidget()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<LineWidget>();
    }    

    private void Start()
    {
        Init();
    }

    private void Init()
    {
        LineWidget LineWidget = GetLineWidget();
        IgnoreGlobalToggle.isOn = LineWidget.bIgnoreGlobal;
        LineColourWidget.SetColour(LineWidget.LineColour);
        RoundToggle.isOn = LineWidget.bRound;
        LineRadius.text = LineWidget.LineRadius.ToString();
    }    

    private void OnDisable()
    {        
        LineWidget LineWidget = GetLineWidget();
        LineWidget.bIgnoreGlobal = IgnoreGlobalToggle.isOn;
        LineWidget.LineColour = LineColourWidget.CurrentColour;
        LineWidget.bRound = RoundToggle.isOn;
        // float.Parse throws on text that is not a number, so the assignments and redraw after it
        // do not run in that case.
        LineWidget.LineRadius = float.Parse(LineRadius.text);
        // The positions are taken from the scroller rows, because that is where point edits are
        // held until this point.
        LineWidget.LinePositions = LineScroller.GetPositions();
        LineWidget.DrawLines();      
    }

    public void AddPoint()
    {
        LineWidget LineWidget = GetLineWidget();
        // This copy must come before the count is read, or the last point would come from stale
        // widget data.
        LineWidget.LinePositions = LineScroller.GetPositions();        
        // The new point duplicates the last one, or is the origin when none is left, so the user
        // can move it from there.
        int count = LineWidget.LinePositions.Count;
        Vector2 lastPoint = count > 0 ? LineWidget.LinePositions[count-1] : Vector2.zero;
        
        LineWidget.LinePositions.Add(new Vector2(lastPoint.x,lastPoint.y));
        // A scroll position of 1 in EnhancedScroller's ReloadData places the view at the end of
        // the list, where the new point is.
        LineScroller.LoadScrollList(1f);
    }

    public void RemovePoint()
    {
        LineWidget LineWidget = GetLineWidget();
        // A SelectedItem of -1 means no row is selected, so nothing is removed.
        if(LineScroller.SelectedItem < 0)
        {
            return;
        }
        
        LineWidget.LinePositions = LineScroller.GetPositions();
        // SelectedItem is a data index, and rows are built from the list in order, so it matches
        // the position list index.
        LineWidget.LinePositions.RemoveAt(LineScroller.SelectedItem);
        LineScroller.LoadScrollList();
        // The reloaded rows are all unselected.
        LineScroller.SelectedItem = -1;
    }

    /// <summary>
    /// The widget takes the given list itself, so later changes to that list also change the
    /// widget's points; the rows are then rebuilt from it.
    /// </summary>
    private void ApplyPreset(List<Vector2> preset)
    {
        LineWidget LineWidget = GetLineWidget();
        LineWidget.LinePositions = preset;
        LineScroller.LoadScrollList();
    }
}
