using UnityEngine; 
using System.Collections.Generic; 
using EnhancedUI;
using EnhancedUI.EnhancedScroller; 
using UnityEngine.UI;
using System;

/// <summary>
/// Image browser list. Folders are listed first, then files matching fileFilter. The last folder is
/// remembered under the "lfolder" key.
/// </summary>
public class ImageFileScrollerController : MonoBehaviour, IEnhancedScrollerDelegate 
{
	private string fileFilter = "*?.png|*?.jpg|*?.jpeg";
	private List<ImageFileData> _data;
	public EnhancedScroller myScroller; 
	
	public ImageFileCellView imageCellViewPrefab;

	public Texture FolderIcon;
	public Texture FileIcon;

	public Image PreviewImage;
	public Text FolderText;

	void Awake()
	{
		// Passing null returns early. This keeps the selection state at its defaults until a row
		// is chosen.
		CellViewSelected(null);
	}

	void Start () 
	{
        string savedFolder = string.Empty; 
        // Without a saved folder, browsing starts from an empty path.
        if(ES2.Exists("lfolder"))
        {
            savedFolder = ES2.Load<string>("lfolder");
        }

        FileBrowser.BrowseFolder(savedFolder, fileFilter);
		LoadScrollList();
	}

	public void LoadScrollList()
	{
		if(_data != null)
		{
			// Detaches the old rows from their views before the list is rebuilt.
			for(int i=0;i<_data.Count;i++)
			{
				_data[i].selectedChanged = null;
			}
		}
		
		_data = new List<ImageFileData>();
		// The new list starts with nothing chosen, so Open adds no name from the old folder.
		bSelItemFolder = false;
		selItemPath = string.Empty;

		foreach(string folder in FileBrowser.Folders)
		{
			_data.Add(new ImageFileData(){bIsFolder=true, fileName=folder, texture=FolderIcon});
		}

		foreach(string file in FileBrowser.Files)
		{
			_data.Add(new ImageFileData(){bIsFolder=false, fileName=file, texture=FileIcon});
		}

		FolderText.text = FileBrowser.CurrentFolder;

		myScroller.Delegate = this;
		// Set before ReloadData, so views being recycled release their data links.
		myScroller.cellViewWillRecycle = CellViewWillRecycle;
		myScroller.ReloadData();
	}

	public int GetNumberOfCells(EnhancedScroller scroller) 
	{ 
		return _data.Count; 
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex) 
	{
		// Fixed row height in scroller units, used for every row.
		return 130;
	}
	
	private void CellViewWillRecycle(EnhancedScrollerCellView cellView) 
	{
		(cellView as ImageFileCellView).Recycle();
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex) 
	{
		ImageFileCellView cellView = scroller.GetCellView(imageCellViewPrefab) as ImageFileCellView;
		// Set on every fetch, because pooled views can be reused for other rows.
		cellView.selected = CellViewSelected;

		// set the data and return the cell 
		cellView.SetData(dataIndex, _data[dataIndex]);
		return cellView; 
	}


	private void CellViewSelected(EnhancedScrollerCellView cellView)
	{
        if(cellView == null)
        {
            return;
        }

		int index = (cellView as ImageFileCellView).DataIndex;
		
		// Exactly one entry is selected. The others are cleared, which fires their row callbacks.
		for(int i=0;i<_data.Count;i++)
		{
			_data[i].Selected = (index == i);
		}

		// The shown preview was made for the file picked before; its sprite and texture go with it.
		if(PreviewImage.sprite != null)
		{
			Destroy(PreviewImage.sprite.texture);
			Destroy(PreviewImage.sprite);
		}

		if(_data[index].bIsFolder)
		{

			PreviewImage.sprite = null;
			bSelItemFolder = true;

		}
		else
		{
			PreviewImage.sprite = ImageFileHelper.GetSprite(FileBrowser.CurrentFolder+ _data[index].fileName);
			bSelItemFolder = false;
			
		}

		// The name is relative to the current folder. OpenFolder adds the folder path back on.
		selItemPath = _data[index].fileName;

		//we want to preserve aspect ratio
		PreviewImage.preserveAspect = true;
	}

	void StoreLastFolder()
	{
		ES2.Save(FileBrowser.CurrentFolder, "lfolder");
	}

	public void FolderUp()
	{
		FileBrowser.GoFolderUp(fileFilter);
		LoadScrollList();

		StoreLastFolder();
	}

	private bool bSelItemFolder = false;
	string selItemPath = string.Empty;
	public void OpenFolder()
	{
		// A folder opens in the list, while a file is handed to ImageEdit and the menu closes.
		// Before any selection in the folder shown, bSelItemFolder is false and the path is the bare
		// folder.
		if(bSelItemFolder)
		{
			FileBrowser.BrowseFolder(FileBrowser.CurrentFolder+selItemPath, fileFilter);
			LoadScrollList();
		}
		else
		{
            ImageEdit.ImportFilePath = FileBrowser.CurrentFolder+selItemPath;
            gameObject.GetComponent<MenuCloser>().CloseMenu();
        }

		StoreLastFolder();
	}
}
