/*
 * Ties registration to the machine name. The machine code is the first 8 bytes of the MD5 of the
 * UTF-8 name, as 16 uppercase hex digits, and the valid registration code is the same hash of
 * machine code plus "MHPPS". A correct code is written to register.key under SystemPath, and
 * IsRegister compares the whole file text with the expected code, without trimming.
 */
using System.Security.Cryptography;
namespace EVVILIN.MHPPS.License{
public static class RegisterCheck{
static string Md5(string s)=>string.Concat(MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(s)).Take(8).Select(b=>b.ToString("X2")));
static string KeyFile=>GlobalPath.SystemPath+@"\register.key";
static string Expected=>Md5(GetMachineCode()+"MHPPS");
public static string GetMachineCode()=>Md5(Environment.MachineName);
public static bool IsRegister()=>File.Exists(KeyFile)&&File.ReadAllText(KeyFile)==Expected;
public static bool Register(string code){if(code!=Expected)return false;File.WriteAllText(KeyFile,code);return true;}}
public class FormRegisterFile:FormBase{public FormRegisterFile(){Text="创建注册请求文件";AddInput("机器码",RegisterCheck.GetMachineCode()).ReadOnly=true;var f=AddInput("请求文件");AddButton("创建",()=>Write(f.Text));}
public void Write(string file){if(file==""){CadUtility.Message("请输入文件路径");return;}File.WriteAllText(file,RegisterCheck.GetMachineCode());CadUtility.Message("已写入"+file);}}
public class FormRegister:FormBase{public FormRegister(){Text="注册";var c=AddInput("注册码");AddButton("注册",()=>Register(c.Text.Trim()));}
public void Register(string code)=>CadUtility.Message(code==""?"请输入注册码":RegisterCheck.Register(code)?"注册成功":"注册码错误");}}
