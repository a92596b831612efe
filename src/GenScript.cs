/*
 * Generates C# source from a CSV text resource: row 0 supplies field names, and row 2 is sampled
 * to pick each field's type. The output is a plain record class plus a loader class with a cached
 * Instance, a per-column parse in LoadData and a lookup by the first column. genCode writes the
 * record class to disk itself and returns the loader source, which Start then writes with
 * saveFile. The generated loader, like the generator, treats rows 0 and 1 as non-data, so row 2 is
 * both the type sample and the first record.
 */
using UnityEngine;
using System.IO;
using System;
using System.Globalization;
public class GenScript : MonoBehaviour {

	/// <summary>
	/// Runs once when the component starts and writes BuySkillData.cs and BuySkill.cs. The paths
	/// are relative, so they resolve against the process's working directory.
	/// </summary>
	void Start () {
         string code = genCode("csv/BuySkill","BuySkillData","BuySkill");
         saveFile("Assets/Game/Scripts/csv/BuySkillData.cs",code);
	}
	void Update () {
		
	}
    /// <summary>
    /// Column types the generator can emit. Anything that is neither an int nor a dotted float is
    /// treated as String.
    /// </summary>
    private enum ValueType
    {
        String,
        Float,
        Int
    }
    /// <summary>
    /// Replaces any file at path with code. The directory must already exist, or StreamWriter
    /// throws.
    /// </summary>
    public void saveFile(string path,string code)
    {
        if (File.Exists(path))
        {
            File.Delete(path);
        }
        using (StreamWriter outfile = new StreamWriter(path))
        {
            outfile.Write(code);
            outfile.Close();
        }
    }
    public string genCode(string path,string className,string itemName) {
        UnityEngine.Object temp = Resources.Load(path);
        TextAsset bindata = temp as TextAsset;
        string[] LINES = bindata.text.Split('\n');
        string code;
        string columns = LINES [0];
        string[] clo = columns.Split (',');
        // Types come only from row 2; for example "3,2.5,abc" gives Int, Float and String. This
        // row needs at least as many cells as the header, or type[i] throws.
        string[] type = LINES [2].Split (',');

        code = "using UnityEngine;\n";
        code += "using System.Collections;\n";
        code += "using System.Collections.Generic;\n";
        code += "public class " + className + "\n{\n";
        code += "    private static " + className + " _mInstance;\n";
        code += "    public static " + className + " Instance\n    {\n        get\n        {\n";
        code += "            if (_mInstance == null)\n";
        code += "            _mInstance = new " + className + "();\n";
        code += "            return _mInstance;\n";
        code += "        }\n";
        code += "    }\n";
        code += "    public List<" + itemName + "> " + itemName + "List; \n";
        code += "    private void LoadData()\n";
        code += "    {\n";
        code += "         Object temp = Resources.Load(\"csv/" + itemName + "\");\n";
        code += "         TextAsset bindata = temp as TextAsset;\n";
        code += "         " + itemName + "List = new List<" + itemName + ">();\n";
        code += "         string[] LINES = bindata.text.Split('\\n');\n";
        code += "         for (int i = 2; i < LINES.Length; i++) {\n";
        code += "             string[] infoList = LINES[i].Split(',');\n";
        code += "             " + itemName + " h = new " + itemName + "();\n";
        // Emits one try per header column, indexed by column position, so a failing cell in the
        // generated loader only logs and leaves its field at the default.
        for (int i = 0; i < clo.Length; i++ ) { 
          String t = type[i];
          ValueType ty = getType(t);
          code += "             try\n";
          code += "             {\n";
          switch (ty)
          {
              case ValueType.String:
                  code += "                 h." + clo[i] + " = infoList[" + i + "];\n"; 
                  break;
              case ValueType.Int:
                  code += "                 h." + clo[i] + " = int.Parse(infoList[" + i + "]);\n";
                  break;
              case ValueType.Float:
                  code += "                 h." + clo[i] + " = float.Parse(infoList[" + i + "], System.Globalization.CultureInfo.InvariantCulture);\n";
                  break;
          }
          code += "             }\n";
          code += "             catch (System.Exception e) {\n";
          code += "                 Debug.Log(e);\n";
          code += "             }\n";
      }
      code += "             " + itemName + "List.Add(h);\n";
      code += "         }\n";
      code += "    }\n";
      code += "    public " + className + "()\n";
      code += "    {\n";
      code += "          LoadData();\n";
      code += "    }\n";
      // The generated lookup compares the first column with an int, so it only compiles when that
      // column was inferred as Int or Float.
      code += "    public " + itemName + " get" + itemName + "ById(int id) \n";
      code += "    {\n";
      code += "         for (int i = 0; i < " + itemName + "List.Count; i++) {\n";
      // The generated lookup compares the first column, the record's id.
      code += "             if (" + itemName + "List[i]." + clo[0] + " == id)\n";
      code += "             {\n";
      code += "                 return " + itemName + "List[i];\n";
      code += "             }\n";
      code += "         }\n";
      code += "         return null;\n";
      code += "    }\n";
      code += "}\n";


      // Builds the record class with the same inference, so the field types match the parse code
      // emitted above.
      string cc;
      cc = "using UnityEngine;\n";
      cc += "using System.Collections;\n";
      cc += "public class " + itemName + "\n{\n";
      for (int i = 0; i < clo.Length; i++)
      {
          String t = type[i];
          ValueType ty = getType(t);
          switch (ty)
          {
              case ValueType.String:
                  cc += string.Format("    public {0} {1};\n","string",clo[i]);
                  break;
              case ValueType.Int:
                  cc += string.Format("    public {0} {1};\n", "int", clo[i]);
                  break;
              case ValueType.Float:
                  cc += string.Format("    public {0} {1};\n", "float", clo[i]);
                  break;
          }
      }
      cc += " }\n";
      saveFile("Assets/Game/Scripts/csv/" + itemName + ".cs", cc);
      return code;
    }
    /// <summary>
    /// A value with a dot becomes Float if it parses in the invariant culture, otherwise String. A
    /// value without a dot becomes Int if int.TryParse accepts it. So "2.5" is Float, "1.2.3" is
    /// String, "42" is Int, and "1e5" or an empty cell is String.
    /// </summary>
    private ValueType getType(string type) {
        ValueType t = ValueType.String;
          int param1 = 0;
          if (type.Contains("."))
          {
              float param2;
              if (float.TryParse(type, NumberStyles.Float, CultureInfo.InvariantCulture, out param2))
              {
                  t = ValueType.Float;
              }
              else
              {
                  t = ValueType.String;
              }
          }
          else if (int.TryParse(type, out param1))
          {
              t = ValueType.Int;
          }
          else
          {
              t = ValueType.String;
          }
        return t;
    }

}
