using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DropdownHelper {
    /// <summary>
    /// Selects the first option whose text equals value exactly; with no match the dropdown keeps
    /// its current value.
    /// </summary>
    public static void SetDropdownToString(Dropdown dropdown, string value)
    {
        int i = 0;
        foreach (var option in dropdown.options)
        {
            if (option.text == value)
            {
                dropdown.value = i;
                break;
            }
            i++;
        }
    }

    /// <summary>
    /// Note: T must be an enum type
    /// </summary>
    public static T GetTypeFromDropdown<T>(Dropdown dropdown)
    {
        // Option text must be an exact enum name, or Enum.Parse throws.
        return (T)Enum.Parse(typeof(T), dropdown.options[dropdown.value].text);
    }

    /// <summary>
    /// Note: T must be an enum type
    /// </summary>
    public static void PopulateFromEnum<T>(Dropdown dropdown)
    {
        // Options are named after the enum members, which keeps GetTypeFromDropdown able to parse
        // them back.
        dropdown.ClearOptions();

        var enumValues = Enum.GetNames(typeof(T));
        dropdown.AddOptions(new List<string>(enumValues));
    }
}
