/*
 * Runs the COM register and unregister functions directly by reflection, as a registration tool
 * would after creating the CLSID key. It then checks the keys they add under, and remove from,
 * HKEY_CLASSES_ROOT.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using SELBERO.DTM.GMIOL;
using Xunit;

namespace Tests
{
	/// <summary>COM registration as the registration tool runs it: it makes the CLSID key, then calls the register functions.</summary>
	public class RegistrationTests
	{
		/// <summary>
		/// Invokes the first static method declared on t that carries the given attribute, with arg
		/// as its only argument. First throws if no method has it.
		/// </summary>
		private static void Call(Type t, Type attribute, object arg)
		{
			MethodInfo m = t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.First(x => x.GetCustomAttributes(attribute, true).Length > 0);
			m.Invoke(null, new[] { arg });
		}

		[Fact]
		public void DtmRegistersAndUnregisters()
		{
			string clsid = "CLSID\\" + typeof(DtmMain).GUID.ToString("B");
			Registry.ClassesRoot.CreateSubKey(clsid).Close();
			// The DTM's register function receives the full key path as a string, while the
			// screen's receives its Type.
			Call(typeof(DtmMain), typeof(ComRegisterFunctionAttribute), "HKEY_CLASSES_ROOT\\" + clsid);
			using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(clsid + "\\DTM"))
				Assert.Equal("282F5FCE-F7D5-42CC-A95E-F8EC6F50C0A1", k.GetValue(""));
			Call(typeof(DtmMain), typeof(ComUnregisterFunctionAttribute), "HKEY_CLASSES_ROOT\\" + clsid);
			Assert.Null(Registry.ClassesRoot.OpenSubKey(clsid + "\\DTM"));
			// Removes the CLSID key the test created; false means a key that is already gone
			// raises no error.
			Registry.ClassesRoot.DeleteSubKeyTree(clsid, false);
		}

		[Fact]
		public void ScreenRegistersAsActiveXControl()
		{
			Type screen = typeof(SELBERO.DTM.UI.Container.ctrlMeasurement);
			string clsid = "CLSID\\" + screen.GUID.ToString("B");
			Registry.ClassesRoot.CreateSubKey(clsid).Close();
			Call(screen, typeof(ComRegisterFunctionAttribute), screen);
			using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(clsid))
			{
				Assert.NotNull(k.OpenSubKey("Control"));
				Assert.Equal("131457", k.OpenSubKey("MiscStatus").GetValue(""));
				Assert.Equal("{d2b78b95-fab4-4cd8-a2cd-152b18ea0348}", k.OpenSubKey("TypeLib").GetValue(""));
			}
			Call(screen, typeof(ComUnregisterFunctionAttribute), screen);
			// Unregistering the screen removes the whole CLSID key, so this test needs no cleanup
			// of its own.
			Assert.Null(Registry.ClassesRoot.OpenSubKey(clsid));
		}
	}
}
