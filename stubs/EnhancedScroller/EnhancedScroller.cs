// Stand-in for the EnhancedScroller asset (EnhancedUI.EnhancedScroller): a list that asks its
// delegate for the number of cells, each cell's size and each cell view, and keeps the cell views
// as active children of its "Container" child. No recycling pool: on reload the old cells are
// handed to cellViewWillRecycle and destroyed. No layout beyond stacking cells by their size.
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
	public interface IEnhancedScrollerDelegate
	{
		int GetNumberOfCells(EnhancedScroller scroller);
		float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
		EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
	}

	public delegate void CellViewWillRecycleDelegate(EnhancedScrollerCellView cellView);
	public delegate void ScrollerScrolledDelegate(EnhancedScroller scroller, Vector2 val, float scrollPosition);

	public class EnhancedScrollerCellView : MonoBehaviour
	{
		[System.NonSerialized] public int cellIndex, dataIndex;
		[System.NonSerialized] public bool active;
		public virtual void RefreshCellView() { }
	}

	public class EnhancedScroller : MonoBehaviour
	{
		[field: System.NonSerialized] public IEnhancedScrollerDelegate Delegate { get; set; }
		public CellViewWillRecycleDelegate cellViewWillRecycle;
		public ScrollerScrolledDelegate scrollerScrolled;

		[System.NonSerialized] readonly List<EnhancedScrollerCellView> m_Active = new List<EnhancedScrollerCellView>();
		[System.NonSerialized] float m_ScrollPosition, m_ScrollSize;
		[System.NonSerialized] int m_Requested;

		public int NumberOfCells => Delegate?.GetNumberOfCells(this) ?? 0;

		/// <summary>Clamped to the cells' total size; a change is reported through scrollerScrolled.</summary>
		public float ScrollPosition
		{
			get => m_ScrollPosition;
			set
			{
				m_ScrollPosition = Mathf.Clamp(value, 0f, m_ScrollSize);
				float normalized = m_ScrollSize > 0f ? m_ScrollPosition / m_ScrollSize : 0f;
				scrollerScrolled?.Invoke(this, new Vector2(0f, 1f - normalized), m_ScrollPosition);
			}
		}

		Transform Container
		{
			get
			{
				Transform c = transform.Find("Container");
				if (c == null) { c = new GameObject("Container").transform; c.SetParent(transform, false); }
				return c;
			}
		}

		/// <summary>Drops the listed cells, then asks the delegate for every cell again.</summary>
		public void ReloadData(float scrollPositionFactor = 0f)
		{
			foreach (EnhancedScrollerCellView old in m_Active)
			{
				cellViewWillRecycle?.Invoke(old);
				old.active = false;
				DestroyImmediate(old.gameObject);
			}
			m_Active.Clear();
			int count = NumberOfCells;
			float offset = 0f;
			for (int i = 0; i < count; i++)
			{
				m_Requested = i;
				float size = Delegate.GetCellViewSize(this, i);
				EnhancedScrollerCellView cell = Delegate.GetCellView(this, i, i);
				cell.dataIndex = cell.cellIndex = i;
				cell.active = true;
				cell.transform.SetParent(Container, false);
				cell.transform.SetSiblingIndex(i);
				cell.transform.localPosition = new Vector3(0f, 0f - offset, 0f);
				cell.gameObject.SetActive(true);
				m_Active.Add(cell);
				offset += size;
			}
			m_ScrollSize = offset;
			ScrollPosition = scrollPositionFactor * m_ScrollSize;
		}

		/// <summary>A new cell view from the prefab, under the container, named after the prefab and its
		/// index (so a path finds each cell); its indexes are those of the cell the delegate is being asked for.</summary>
		public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
		{
			EnhancedScrollerCellView cell = Instantiate(cellPrefab, Container, false);
			cell.name = cellPrefab.name + m_Requested;
			cell.dataIndex = cell.cellIndex = m_Requested;
			cell.active = true;
			return cell;
		}

		public void RefreshActiveCellViews()
		{
			foreach (EnhancedScrollerCellView cell in m_Active) cell.RefreshCellView();
		}
	}
}
