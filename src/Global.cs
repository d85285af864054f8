/*
 * Global usings, including the acApp alias for AutoCAD's Application, plus shared paths, the
 * system database connection holder, logging and a small INI reader. SystemPath is derived from
 * MainPath, so MainPath must be set before logging, building the connection or reading settings.
 */
global using System;global using System.Collections.Generic;global using System.IO;global using System.Linq;global using System.Windows.Forms;
global using Autodesk.AutoCAD.DatabaseServices;global using Autodesk.AutoCAD.EditorInput;global using Autodesk.AutoCAD.Geometry;global using acApp=Autodesk.AutoCAD.ApplicationServices.Application;
namespace EVVILIN.MHPPS{
public static class GlobalPath{public static string MainPath;public static string SystemPath=>Path.GetDirectoryName(MainPath)+@"\System";}
public static class GlobalVar{public static System.Data.IDbConnection SysDbConn;}
public static class GlobalUtility{
public static void WriteInLog(string message)=>File.AppendAllText(GlobalPath.SystemPath+@"\log.txt",$"{DateTime.Now} {message}\r\n");
public static System.Data.Odbc.OdbcConnection GetSysDbConnection()=>new(@"Driver={Microsoft Access Driver (*.mdb)};Dbq="+GlobalPath.SystemPath+@"\SystemTable.mdb");
public static void ShouldRegister()=>MessageBox.Show("软件未注册,请运行MHPPS_Register命令注册!");}
public class RWIniFile{string file;public RWIniFile(string fileName){file=fileName;}
public string IniReadValue(string section,string key){string current=null;
// Lines are trimmed, and a bracketed line sets the current section. The first "key=" line in the
// requested section wins, so "X= 10" under [启始窗体] gives "10". A missing file, section or key gives
// "".
if(File.Exists(file))foreach(var l in File.ReadAllLines(file).Select(l=>l.Trim()))if(l.StartsWith("["))current=l.Trim('[',']');else if(current==section&&l.StartsWith(key+"="))return l.Substring(key.Length+1).Trim();
return "";}}}
