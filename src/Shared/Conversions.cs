/*
 * Converts values from the SI-style units used internally into the pressure, fuel, temperature and
 * speed units selected in Global. Any other setting returns the input unchanged. It also rounds
 * integers up to a step.
 */
using System;
using Shared;

namespace Shared
{
	// Conversions to go from our native units to the desired units
	// Most code stores these in International System of Units
	public static class Conversions
	{
		public static float KPAToPressureUnits(float kpa)
		{
			if (Global.PressureUnits == Global.PressureUnitE.bar)
			{
				// 100 kPa gives 1 bar, or about 14.5 psi.
				return kpa * 0.01f;
			}
			if (Global.PressureUnits == Global.PressureUnitE.psi)
			{
				return kpa * 0.145038f;
			}
			
			return kpa;
		}
		
		public static float LitresToFuelUnits(float liters)
		{
			if (Global.FuelUnits == Global.FuelUnitE.Gallon_US)
			{
				return liters * 0.26417f;
			}
			else if (Global.FuelUnits == Global.FuelUnitE.kg)
			{
				// Kilograms assume 0.75 kg per litre, so 100 L gives 75 kg.
				return liters * .75f;
			}
			
			return liters; // liters
		}
		
		public static float DegreesToTempUnits(float celcius)
		{
			if (Global.TempUnits == Global.TempUnitE.Fahrenheit)
			{
				// For example, 100 degrees Celsius gives 212 Fahrenheit.
				return (celcius * 1.8f) + 32.0f;
			}
			
			if (Global.TempUnits == Global.TempUnitE.Kelvin)
			{
				return celcius + 273.15f;
			}
			
			return celcius;
		}
		
		public static float FahrenheitToDegrees(float fahrenheit)
		{
			return (fahrenheit - 32.0f) / 1.8f;
		}
		
		public static float KelvinToDegrees(float kelvin)
		{
			return kelvin - 273.15f;
		}
		
		public static double MpsToSpeedUnits(float metersPerSecond)
		{
			if (Global.SpeedUnits == Global.SpeedUnitE.KPH)
			{
				return MpsToKph(metersPerSecond);
			}
			else if (Global.SpeedUnits == Global.SpeedUnitE.MPH)
			{
				return MpsToMph(metersPerSecond);
			}
			
			return metersPerSecond;
		}
		
		public static double MpsToKph(float metersPerSecond)
		{
			return metersPerSecond * 3.6;
		}
		
		public static double MpsToMph(float metersPerSecond)
		{
			return metersPerSecond * 2.23693629;
		}
		
		// 1 radian per second = 30 / Pi RPM
		// = 9.54929659643 RPM
		public static int RadiansToRpm(float radiansPerSecond)
		{
			// 100 rad/s gives 954.93, which rounds to 955 RPM. Math.Round sends exact halves to
			// the even neighbour.
			return (int)Math.Round(radiansPerSecond * 9.54929659643);
		}
		
		public static int RoundUpToNearestThousand(int inputNumber)
		{
			// 6200 leaves 200 and gives 6200 + 1000 - 200 = 7000. Exact multiples and negative
			// inputs have no positive remainder and come back unchanged.
			int modNum = inputNumber % 1000;
			
			if (modNum > 0)
			{
				return inputNumber + 1000 - modNum;
			}
			
			return inputNumber;
		}
		
		public static int RoundUpToNearestUnit(int inputNumber, int unit)
		{
			// Same rule for any step: 23 with unit 5 leaves 3 and gives 25. A unit of zero throws
			// DivideByZeroException.
			int modNum = inputNumber % unit;
			
			if (modNum > 0)
			{
				return inputNumber + unit - modNum;
			}
			
			return inputNumber;
		}
	}
}
