using UnityEngine;

	// updates session text - ie prac, qual, race
	//
	public class SessionUpdater : UpdateTextData 
	{

		void Update()
		{
			if (EditMenuController.bIsEditMode)
			{
				// Placeholder shown while editing the layout.
				TextString = "SESS";
			    return;
			}
			
			// display type of session
			int session = DataAccessor.SessionType;

			/*	0x00 Practice
				0x01 Qualify
				0x02 Race*/
			if (session == 2)
			{
			    TextString = "RACE";
			}
			else if (session == 1)
			{
			    TextString = "QUAL";
			}
			else if (session == 0)
			{
			    TextString = "PRAC";
			}
			else if (session == 3)
			{
			    TextString = "WARM";
			}
			else if (session == -1)
			{
			    TextString = System.String.Empty;
			}
		}
	}
