// Stand-in for the uCPf colour picker asset: a ColorPicker component that holds the chosen colour.
using UnityEngine;

namespace uCPf
{
	public class ColorPicker : MonoBehaviour
	{
		public Color color = Color.white;
		public void UpdateUI() { }
	}
}
