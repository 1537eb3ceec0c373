/// <summary>
/// Sets the position text every frame. In edit mode it shows a fixed sample, "20/20" or "20"
/// depending on bShowTotal. Otherwise it shows the live position, followed by "/" and the car count
/// when bShowTotal is set.
/// </summary>
public class PositionUpdater : UpdateTextData
{
    public bool bShowTotal = true;

    private void Update()
    {
        if (EditMenuController.bIsEditMode)
        {
            if (bShowTotal)
            {
                TextString = "20/20";
            }
            else
            {
                TextString = "20";
            }
        }
        else
        {
            if (bShowTotal)
            {
                TextString = DataAccessor.Position.ToString() + "/" + DataAccessor.NumberOfCars.ToString();
            }
            else
            {
                TextString = DataAccessor.Position.ToString();
            }
        }
    }
}
