// Stand-in for the vendor's XP SDK manager (XPComponent.CustomSDK1Manager) and label module
// (CodeWrights.SDKModule.LabelModule): screens find dataset objects by variable name, menu
// writes end in the business object's WriteGUIValue, labels come from the DTM's resource.
namespace XPComponent.CustomSDK1Manager
{
	using System;
	using System.Collections;
	using CWBaseDefinitions;
	using CWGenericBase;
	using CWGenericSDKModule;
	using SDKTYPELIBLib;

	public static class CustomSDK1Manager
	{
		/// <summary>The SDK manager of one DTM.</summary>
		public class XPCustomManager : ISDKManager, ISDKDDProcessing, ISDKUserInteraction, IComponent, ICompModuleProvider2
		{
			private CWBaseDTM m_Dtm;
			private readonly Hashtable m_Modules = new Hashtable();
			private readonly Hashtable m_AppObjects = new Hashtable();

			/// <summary>A menu of the dataset, addressed by name.</summary>
			private class MenuId : ISDKDDObjectID
			{
			}

			public XPCustomManager()
			{
				m_AppObjects["__DDC__DATASETLOCKSTATE"] = new CWGenericDataType(0, 0, "");
				m_AppObjects["__DDC__FDTUserLevel"] = new CWGenericDataType(1, (int)CWBaseSDKControl.enUserLevel.Maintenance, "");
				m_AppObjects["__DDC__ACTIVEMODALFUNCTIONID"] = new CWGenericDataType(2, 0, "");
			}

			public void Initialize(CWBaseDTM dtm)
			{
				m_Dtm = dtm;
			}

			public bool StartModule(string name, Type moduleType, string initString, int flags)
			{
				object module = Activator.CreateInstance(moduleType);
				(module as IComponent)?.Initialize(m_Dtm);
				m_Modules[name] = module;
				return true;
			}

			#region ISDKManager

			public ISDKDDProcessing DDProcessing
			{
				get { return this; }
			}

			public ISDKDDObjectID GetObjectID(enumSDKAccessType access, string name)
			{
				if (string.IsNullOrEmpty(name))
					return null;
				if (m_AppObjects.ContainsKey(name))
					return (ISDKDDObjectID)m_AppObjects[name];
				CWBusinessObject bo = m_Dtm == null ? null : m_Dtm.BOModule;
				int id = bo == null ? -1 : bo.GetObjectId(name);
				if (id < 0)
					return null;
				return (ISDKDDObjectID)bo.GetObject(DATASET.DATASET_VISU, id) ?? new MenuId();
			}

			public bool RequestModule(string name, ISDKAsyncStatus status)
			{
				object module = m_Modules[name];
				CWBaseAsyncStatus s = status as CWBaseAsyncStatus;
				s?.SetResult(module, module != null);
				return module != null;
			}

			public bool DestroyModule(string moduleId, ISDKAsyncStatus status)
			{
				return m_Dtm != null && m_Dtm.CloseModule(moduleId);
			}

			#endregion

			#region ISDKDDProcessing

			public bool StartMenu(ISDKDDObjectID menu, ISDKAsyncStatus status)
			{
				return true;
			}

			public bool EnterMenuObject(ISDKDDObjectID menu, ISDKDDObjectID obj, ISDKAsyncStatus status)
			{
				return true;
			}

			/// <summary>A write of a screen: handed to the business object.</summary>
			public bool ExecuteMenuObject(ISDKDDObjectID menu, ISDKDDObjectID obj, object value, ISDKAsyncStatus status)
			{
				CWGenericDataType o = obj as CWGenericDataType;
				bool res = o != null && m_Dtm != null && m_Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, o.Id, value);
				if (status != null)
					status.Status = enumSDKAsyncStatus.enumSDKAsyncStatus_finished;
				return res;
			}

			public bool ExitMenuObject(ISDKDDObjectID menu, ISDKDDObjectID obj, ISDKAsyncStatus status)
			{
				return true;
			}

			public bool ExitMenu(ISDKDDObjectID menu, ISDKAsyncStatus status)
			{
				return true;
			}

			#endregion

			public void ErrorMessage(string moduleId, string text)
			{
				m_Dtm?.Events.OnErrorMessage(text);
			}
		}
	}
}

namespace CodeWrights.SDKModule.LabelModule
{
	using CWGenericBase;
	using SDKTYPELIBLib;

	/// <summary>The label module: label texts and item lists from the DTM's label resource.</summary>
	public class LabelModuleBase : ISDKLabelModule, IComponent
	{
		private PacResource m_Resource;

		public void Initialize(CWBaseDTM dtm)
		{
			m_Resource = dtm.Resource;
		}

		/// <summary>The label of a key; the key itself when there is none.</summary>
		public string GetLabel(string scope, string key)
		{
			string text = m_Resource == null ? "" : m_Resource.GetResourceLabel(scope, key);
			return text == "" ? key : text;
		}

		public string GetItems(string scope, string key)
		{
			return m_Resource == null ? "" : m_Resource.GetResourceItems(scope, key);
		}
	}
}
