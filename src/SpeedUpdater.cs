using UnityEngine;


	// updates speed
	//
	public class SpeedUpdater : UpdateTextData 
	{

		void Update()
		{
			// 250 exists as an iRacing limit, should be fair for mp as well surely
		    if (EditMenuController.bIsEditMode)
		    {
		        // Fixed three-digit placeholder used while editing the layout.
		        TextString = "250";
		        return;
		    }
			
			// work out speed units
		    var speedUnits = Shared.Conversions.MpsToSpeedUnits(DataAccessor.MetersPerSecond);


		    // Rounded to the nearest whole unit before display, so 99.6 shows as 100.
		    int speed = (int)System.Math.Round(speedUnits);

			TextString = speed.ToString();
			
		}

	}
