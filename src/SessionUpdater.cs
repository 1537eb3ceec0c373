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
			if (session == (int)Shared.SessionType.Race)
			{
			    TextString = "RACE";
			}
			else if (session == (int)Shared.SessionType.Qualify)
			{
			    TextString = "QUAL";
			}
			else if (session == (int)Shared.SessionType.Practice)
			{
			    TextString = "PRAC";
			}
			else if (session == (int)Shared.SessionType.Warmup)
			{
			    TextString = "WARM";
			}
			else if (session == (int)Shared.SessionType.Unknown)
			{
			    TextString = System.String.Empty;
			}
		}
	}
