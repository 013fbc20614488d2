/*
 * Creates a separate AppDomain with shadow-copied assemblies and a restricted code-access policy,
 * then creates RemoteLoader inside it, so function assemblies load there and come back as proxied
 * FunctionLists. After Unload, those proxies and LoadAssembly can no longer be used.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Collections;

namespace valdelin.ct
{
	public class Loader {

		private AppDomain appDomain;
		private RemoteLoader remoteLoader;
		private string m_ApplicationName;
		private string m_RemoteLoaderName;
		public Loader(string i_ApplicationName,string i_functionDirectory) {
			m_ApplicationName = i_ApplicationName;
			m_RemoteLoaderName = "valdelin.ct.RemoteLoader";
			AppDomainSetup setup = new AppDomainSetup();  
			setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
			setup.PrivateBinPath = "c:/p4client/valdelin/framework/main/TestServerCS/obj/Debug";
			setup.ApplicationName = m_ApplicationName;
			// Shadow copying runs copies of the assemblies in the function directory, so the files
			// themselves are not locked and can be replaced.
			setup.ShadowCopyFiles = "true";
			setup.ShadowCopyDirectories = i_functionDirectory;

			appDomain = AppDomain.CreateDomain("Functions", null, setup);
			// The policy is set before RemoteLoader is created, so it and every assembly it loads
			// fall under it.
			SetAppDomainPolicy(appDomain);
			// RemoteLoader is a MarshalByRefObject, so the unwrapped result is a proxy into the
			// new domain.
			remoteLoader = (RemoteLoader) appDomain.CreateInstanceAndUnwrap(
				m_ApplicationName, m_RemoteLoaderName);
		}
		
		/// <summary>
		/// The root group matches all code but grants only Execution. The child group adds the
		/// machine-level LocalIntranet set for MyComputer-zone code, and the union groups combine
		/// both grants.
		/// </summary>
		private void SetAppDomainPolicy(AppDomain appDomain) {
			PolicyLevel level = PolicyLevel.CreateAppDomainLevel ();
			PermissionSet internetPermissions = new PermissionSet(PermissionState.None);       
			internetPermissions.AddPermission(new SecurityPermission(
				SecurityPermissionFlag.Execution)); //not bad to give out execution, since nobody else
            // has access to the appdomain other than our services interface
			UnionCodeGroup allCodeGroup = new UnionCodeGroup(new AllMembershipCondition(), 
				new PolicyStatement(internetPermissions));

			NamedPermissionSet same_site_web = findNamedPermissionSet("LocalIntranet");
			UnionCodeGroup intranet = new UnionCodeGroup(new ZoneMembershipCondition (
					SecurityZone.MyComputer), new PolicyStatement(same_site_web));
			intranet.Name = "Virtual Intranet";
			allCodeGroup.AddChild(intranet);
			
			level.RootCodeGroup = allCodeGroup;
			
			appDomain.SetAppDomainPolicy(level);
		}
		/// <summary>
		/// Searches only the Machine policy level and returns the first named set whose name
		/// matches, or null if there is none.
		/// </summary>
		private NamedPermissionSet findNamedPermissionSet(string name) {
			IEnumerator iterator = System.Security.SecurityManager.PolicyHierarchy();
			//iter cause we must iterate through the params because it doesn't approve of object[anything]
			//cast.
			while(iterator.MoveNext()){
				PolicyLevel policyLevel = (PolicyLevel) iterator.Current;  

				if(policyLevel.Label == "Machine") {
					System.Collections.IList namedPermissionSets = policyLevel.NamedPermissionSets;
					System.Collections.IEnumerator permissionIterator = namedPermissionSets.GetEnumerator();
					while(permissionIterator.MoveNext()) {
						if(((NamedPermissionSet) permissionIterator.Current).Name == name) {
							return (NamedPermissionSet) permissionIterator.Current;
						}
					}
				}  
			}
			return null;
		}
		public FunctionList LoadAssembly(string filename) {
			return remoteLoader.LoadAssembly(filename);
		}
		public void Unload() {
			AppDomain.Unload(appDomain);
			appDomain = null;
		}
	}
}
