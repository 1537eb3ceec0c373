/*
 * Tints this object's Image through ColourChanged. On the first Update of any instance, it also
 * sets up an input field found by name: the field gets a new end-edit event whose only listener
 * logs, is focused, and is given the text 200. It then receives submit and update-selected events,
 * and the event system is ticked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ColourSelecter : MonoBehaviour 
{

	private Image BackgroundImage;
	/// <summary>
	/// Static, so the set-up runs once for every instance combined, not once per component.
	/// </summary>
	static private bool isinit = false;


	// Use this for initialization
	void Start () {

		BackgroundImage = this.gameObject.GetComponent<Image>();

				
	}


	//any inputfield
	private void SubmitName(string name)
	{
		Debug.Log("submit hit");



	}

	private void Initialise()
	{
		if(isinit == true)
			return;

	InputField wwwInput = GameObject.Find("InputField_R").GetComponent<InputField>();
	InputField.SubmitEvent se = new InputField.SubmitEvent();
		se.AddListener(SubmitName);
		wwwInput.onEndEdit = se;


		wwwInput.ActivateInputField();
		wwwInput.Select();

		wwwInput.text = "200";



		EventSystem.current.UpdateModules();


		ExecuteEvents.Execute<ISubmitHandler>(wwwInput.gameObject, null, ExecuteEvents.submitHandler);
		ExecuteEvents.Execute<IUpdateSelectedHandler>(wwwInput.gameObject, null, ExecuteEvents.updateSelectedHandler);


		//Sends a message to call Update() on the event system
		EventSystem.current.SendMessage("Update");


		isinit = true;

	}

	// Update is called once per frame
	void Update () {

		Initialise ();

	}
	 
	public void ColourChanged(Color c)
	{
		BackgroundImage.color = c;
	}


}
