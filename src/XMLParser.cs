/*
 * Loads a Resources text asset as XML and makes one T for each element under the root. Each public
 * field is set by reflection from the attribute of the same name, and the objects are keyed by
 * their int ID field.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads a config table: one element per row, one attribute per field of the model, keyed by ID.
/// </summary>
public class XMLParser
{
    public static Dictionary<int, T> ParserXML<T>(string name)
    {
        Dictionary<int, T> dic = new Dictionary<int, T>();
        TextAsset textAsset = Resources.Load<TextAsset>(name);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(textAsset.text);
        FieldInfo idField = typeof(T).GetField("ID");
        foreach (XmlNode node in doc.DocumentElement.ChildNodes)
        {
            if (node.NodeType != XmlNodeType.Element)
            {
                continue;
            }
            T model = Activator.CreateInstance<T>();
            foreach (FieldInfo field in typeof(T).GetFields())
            {
                // A missing attribute leaves that field at the value T's constructor gave it.
                XmlAttribute attr = node.Attributes[field.Name];
                if (attr != null)
                {
                    field.SetValue(model, ParseValue(field.FieldType, attr.Value));
                }
            }
            // Two rows with the same ID make Add throw.
            dic.Add((int)idField.GetValue(model), model);
        }
        return dic;
    }

    private static object ParseValue(Type type, string value)
    {
        if (type.IsEnum)
        {
            return Enum.Parse(type, value);
        }
        // Numbers parse with the invariant culture, so "1.5" reads the same whatever the machine's
        // locale.
        return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}
