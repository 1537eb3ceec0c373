/*
 * Generates C# source text from the public instance fields of Shared.UpdateData by reflection and
 * writes it to three text files. The first holds a bool flag per field. The second holds a
 * read-only static property per field that sets that field's flag in uDataMap and returns the
 * value from Client.m_updateData. The third holds WriteMessage and ReadMessage bodies that send
 * and receive every flag as a boolean. All three are built from one field array, so the flag order
 * agrees between the generated writer and reader.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public class CodeGen
{
    static public void WriteUpdateDataAccessor()
    {
        Debug.Log("!!CODE GENERATION ON!!");

        FieldInfo[] reflectedFields;
        // GetFields does not promise declaration order, so order can differ between runs; only
        // outputs from the same run are sure to agree with each other.
        reflectedFields = typeof(Shared.UpdateData).GetFields(BindingFlags.Instance | BindingFlags.Public);
        // Each output is deleted and rebuilt, so running this again does not repeat its contents.
        File.Delete(@"D:\UpdateDataMap.txt");
        using (StreamWriter sw = File.AppendText(@"D:\UpdateDataMap.txt"))
        {
            foreach (FieldInfo field in reflectedFields)
            {
                sw.WriteLine("public bool " + field.Name + ";");
            }
        }

        File.Delete(@"D:\DataAccessors.txt");
        using (StreamWriter sw = File.AppendText(@"D:\DataAccessors.txt"))
        {
            sw.WriteLine("#region GENERATED");
            foreach (FieldInfo field in reflectedFields)
            {
                // FieldType prints the full type name, so a float field named Fuel becomes the
                // line static public System.Single Fuel.
                sw.WriteLine("static public " + field.FieldType + " " + field.Name);
                sw.WriteLine("{");
                sw.WriteLine("get");
                sw.WriteLine("{");
                sw.WriteLine("uDataMap." + field.Name + " = true;");
                sw.WriteLine("return Client.m_updateData." + field.Name + ";");
                sw.WriteLine("}");
                sw.WriteLine("}");
                sw.WriteLine(System.Environment.NewLine);
            }
            sw.WriteLine("#endregion");
        }

        File.Delete(@"D:\UpdateDataMapNet.txt");
        using (StreamWriter sw = File.AppendText(@"D:\UpdateDataMapNet.txt"))
        {
            sw.WriteLine("public static void WriteMessage(ref NetOutgoingMessage outMessage, ref UpdateDataMap uDataMap)");
            sw.WriteLine("{");
            foreach (FieldInfo field in reflectedFields)
            {
                sw.WriteLine("outMessage.Write(uDataMap." + field.Name + ");");
            }
            sw.WriteLine("}");
            sw.WriteLine();

            sw.WriteLine("public static void ReadMessage(ref NetIncomingMessage inMessage, ref UpdateDataMap uDataMap)");
            sw.WriteLine("{");
            foreach (FieldInfo field in reflectedFields)
            {
                sw.WriteLine("uDataMap." + field.Name + " = inMessage.ReadBoolean();");
            }
            sw.WriteLine("}");
            sw.WriteLine();
        }
        Debug.Log("!!CODE GENERATION FINISHED!!");
    }
}
