/*
 * Reads a track map from a text file of semicolon-separated rows and draws it. Start appends each
 * row's first and third fields as x and y to a FastLineRenderer in the shared widget colour, then
 * applies once at the end. StartLineRenderer reads the same file into a Unity LineRenderer
 * instead, growing its position count one point at a time. Both skip rows whose first three fields
 * are all "0".
 */
using UnityEngine;
using System.IO;
using System.Globalization;

public class MapUpdater : MonoBehaviour
{
    private string mapFilePath = @"D:\Dev\Projects\RacingDash\_VisualStudio\DashServer\DashServer\bin\Debug\map.txt";
    public UnityEngine.LineRenderer lineRender;
    public DigitalRuby.FastLineRenderer.FastLineRenderer flRender;

    private void Start()
    {        
        DigitalRuby.FastLineRenderer.FastLineRendererProperties prop = new DigitalRuby.FastLineRenderer.FastLineRendererProperties();
        prop.Radius = 5.0F;
        prop.LineJoin = DigitalRuby.FastLineRenderer.FastLineRendererLineJoin.Round;

        flRender.Material = new Material(Shader.Find("Custom/FastLineRendererShaderNoGlow"));
        Material globMat = (Material)Resources.Load("WidgetColourMaterial", typeof(Material));
        prop.Color = globMat.color;


        // The file is read with the system default encoding; the constructor throws if the file
        // cannot be opened.
        using (StreamReader sr = new StreamReader(mapFilePath, System.Text.Encoding.Default))
        {
            string s;
            int i = 1;  //cells in line
            Vector3 pos = new Vector3();
            int count = 0;
            do
            {
                s = sr.ReadLine();

                // In a do-while, continue jumps to the loop condition, so the null returned at end
                // of file ends the loop.
                if(s == null)
                {
                    continue;
                }

                string[] split = s.Split(';');
                
                // A row with fewer than three fields throws an index exception, either here or at
                // the parse of the third field.
                if(split[0] == "0" && split[1] == "0" && split[2] == "0")
                {
                    continue;
                }

                // The first field is x and the third is y; the second is only checked for zero.
                // For example, "12.5;3;-40" becomes the point (12.5, -40), with '.' as the decimal
                // separator.
                float x = float.Parse(split[0], CultureInfo.InvariantCulture);
                float y = float.Parse(split[2], CultureInfo.InvariantCulture);
                           
                Vector3 newPosition = new Vector3(x, y, 0);
                prop.Start = newPosition;
                flRender.AppendLine(prop);
                if (pos == Vector3.zero)
                {
                    pos = newPosition;
                }

                count++;
                i++;                //next  cell in line
            }
            while (s != null);
            flRender.Apply();
        }
    }

    void StartLineRenderer()
    {
        using (StreamReader sr = new StreamReader(mapFilePath, System.Text.Encoding.Default))
        {
            string s;
            int i = 1;
            int p = 0;
            do
            {
                s = sr.ReadLine();

                if (s == null)
                {
                    continue;
                }

                string[] split = s.Split(';');

                if (split[0] == "0" && split[1] == "0" && split[2] == "0")
                {
                    continue;
                }

                float x = float.Parse(split[0], CultureInfo.InvariantCulture);
                float y = float.Parse(split[2], CultureInfo.InvariantCulture);

                // SetPosition needs an index below positionCount, so the count is raised to p+1
                // first.
                if(lineRender.positionCount < p+1)
                {
                    lineRender.positionCount = p+1;
                }
                lineRender.SetPosition(p, new Vector3(x, y, 0));
                p++;
                
                i++;
            }
            while (s != null);
        }
    }
}
