using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// One row of the dashboard selection list: the dashboard's picture and description, with the
/// panel colour following the data's Selected flag.
/// </summary>
public class SelectionCellView : EnhancedScrollerCellView
{
    private SelectionData _data;
    public Image selectionPanel;
    public Color selectedColor;
    public Color unSelectedColor;

    public Image SelectionImage;
    public Text DescriptionText;
    public GameObject DeleteButton;

    public delegate void SelectedDelegate(EnhancedScrollerCellView cellView);
    public SelectedDelegate selected;

    public int DataIndex { get; private set; }

    private void OnDestroy()
    {
        if (_data != null)
            _data.selectedChanged = null;
    }

    public void SetData(int dataIndex, SelectionData data)
    {
        if (_data != null)
            _data.selectedChanged = null;

        DataIndex = dataIndex;
        _data = data;

        DescriptionText.text = data.Description;
        // A saved dashboard's preview is a file beside it; a built-in one's is a resource. Only saved
        // dashboards can be deleted.
        SelectionImage.sprite = data.bUserDashboard ? DashFileHelper.LoadSprite(data.ImagePath) : Resources.Load<Sprite>(data.ImagePath);
        DeleteButton.SetActive(data.bUserDashboard);

        _data.selectedChanged = SelectedChanged;
        SelectedChanged(data.Selected);
    }

    private void SelectedChanged(bool selected)
    {
        selectionPanel.color = selected ? selectedColor : unSelectedColor;
    }

    public void OnSelected()
    {
        if (selected != null)
            selected(this);
    }

    public void OnDelete()
    {
        DashFileHelper.DeleteDashboard(_data.SceneName);
        FindObjectOfType<SelectionController>().LoadScrollList();
    }
}
