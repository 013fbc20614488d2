namespace valdelin.tscs
{
	/// <summary>
	/// Skeleton for the TestServer Session API. This simply defines the 
	/// TestServer Session API. Implementation of this API requires
	/// ServerObjectBase.
	/// </summary>
	public abstract class SessionSkeleton : valdelin.ct.XProtocolObject
	{
		///<summary>
		///Schema in XML format
		///</summary>
		public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            
            <Node nodeType=""Session"" baseType=""XProtocolObject"">
                <help>
                    Session is a platform for manipulating tests. Multiple users can connect
                    to the same session. Tests are created, loaded and saved from here.
                </help>
                <PropertyNode nodeType=""Test"" polymorphic=""1"">
                    <name>runningTest</name>
                    <help>The currently running test configuration. Do not edit.</help>
                </PropertyNode>
                
                <PropertyNode nodeType=""Test"" polymorphic=""1"">
                    <name>editableTest</name>
                    <help>The test currently being edited.</help>
                </PropertyNode>
                
                <PropertyBoolean>
                <name>doWaitLinkUp</name>
                <default>false</default>
                <description>
                Wait for links to come up after applying configuration
                </description>
              </PropertyBoolean>
              
              <PropertyBoolean>
                <name>doGratArp</name>
                <default>false</default>
                <description>
                Do grat arp after applying configuration and the links are up
                </description>
              </PropertyBoolean>
              
              <PropertyBoolean>
                <name>doInterfaceCheck</name>
                <default>false</default>
                <description>
                After applying the configuration check that interfaces are ready for use
                </description>
              </PropertyBoolean>
            
                <Method2 name=""SetErrorInjectionTags"">
                    <help>
                    Hook for enabling various error injection modes. Used for internal 
                    unit testing of various failure conditions
                    </help>
                    <Argument name=""i_errorTags"" direction=""in"" type=""string"">
                        <help>list of error tags to be injected</help>
                    </Argument>
                </Method2>
                
                <PropertyNodeList nodeType=""ServiceExtension"" polymorphic=""1"">
                    <help>List of ServiceExtension nodes</help>
                    <name>serviceExtensionList</name>
                    <maxListLength>128</maxListLength>
                </PropertyNodeList>
             
            
                <List name=""SupportedCardList"" type=""string""/>
                <Method2 name=""SetCardsSupportedByApplication"">
                  <Argument name=""supportedCardList"" 
                   direction=""in"" type=""Session.SupportedCardList"">
                    <help>A list of card description strings E.g. '10/100/1000 ALM T8'
                    </help>
                  </Argument>
            
                  <help>
                  The application can constrain the available card types 
                  by calling this function after creating a TestServer Session object.
                  If the card is not in the supplied list, the card it is not made available
                  for use.
                  </help>
                </Method2>
            
                <List name=""SupportedPluginList"" type=""string""/>
                <Method2 name=""SetPluginsSupportedByApplication"">
                  <Argument name=""supportedPluginList"" 
                   direction=""in"" type=""Session.SupportedPluginList"">
                    <help>A list of plugin description strings E.g. 'EthernetPlugin'
                    </help>
                  </Argument>
            
                  <help>
                  The application can constrain the plugin types by calling this 
                  function after creating a TestServer Session object.
                  If the plugin is not in the supplied the list, it is not made available
                  for use.
                  </help>
                </Method2>
                
                <Method2 name=""ClearHardwareTimeStamp"">
                    <help>Clears the hardware timestamp</help>
                </Method2>
                
                <PropertyBoolean>
             		<name>waitForLinkUp</name>
             		<default>false</default>
             		<description>This flag should be set if links are to be checked after configuration</description>
             	</PropertyBoolean>
                
                <Method2 name=""ConfigureTest"" returnType=""delayed"">
                    <help>
                        Applies the configuration to the ports.
                    </help>
                </Method2>
                
                <Method2 name=""DeconfigureTest"" returnType=""delayed"">
                    <help>
                        Removes the previously applied configuration.
                    </help>
                </Method2>
                
                <Method2 name=""StartTest"" returnType=""delayed"">
                    <help>
                        Starts the configuration. Should be called before the application starts using the configuration. 
                    </help>
                </Method2>
                
                <Method2 name=""StopTest"" returnType=""delayed"">
                    <help>
                        Stops the configuration. Is called by the application to stop the configuration. 
                    </help>
                </Method2>
                
                <Method2 name=""CancelTest"" returnType=""delayed"">
                    <help>
                        Cancels the state machine action and empties the event queue. 
                    </help>
                </Method2>
                   
                <Method2 name=""CloseTest"">
                    <help>
                        Closes the test object.
                    </help>
                </Method2>
                
                <Struct name=""TestInfo"" version=""1"">
                    <help>
                        This structure holds information about a test.
                    </help>
                    <Member name=""id"" type=""int32"" default=""0"" version=""1"">
                        <help>
                            Unique ID of the test.
                        </help>
                    </Member> 
                    <Member name=""testName"" type=""string"" default="""" version=""1"">
                        <help>
                            Name of the test.
                        </help>
                    </Member> 
                    <Member name=""userName"" type=""string"" default="""" version=""1"">
                        <help>
                            The username associated with the test.
                        </help>
                    </Member> 
                    <Member name=""dateTime"" type=""int64"" default=""0"" version=""1"">
                        <help>
                            Time the test ran/was saved.
                        </help>
                    </Member> 
                </Struct>
            
                <List name=""TestInfoList"" type=""Session.TestInfo"" />
            
                <Method2 name=""Ping"">
                    <help>
                        Trivial method for checking connectivity.
                    </help>
                </Method2>
            
                <Method2 name=""Close"">
                    <help>
                        Close this session. Discards all associated data.
                    </help>
                </Method2>
            
                <Method2 name=""CreateTest"">
                    <help>
                        Create a new test under this session. Displaces any test already in the session.
                    </help>
                    <Argument name=""test"" direction=""out"" type=""Test"">
                        <help>
                            Reference to the new test.
                        </help>
                    </Argument>
                </Method2>
            
            
                <Method2 name=""DeleteTest"">
                    <help>
                        Delete a test in the database.
                    </help>
                    <Argument name=""testId"" direction=""in"" type=""int32"">
                        <help>
                            Unique id of the test.
                        </help>
                    </Argument>
                </Method2>
            
                <Method2 name=""RenameTest"">
                    <help>
                        Rename a test in the database.
                    </help>
                    <Argument name=""testId"" direction=""in"" type=""int32"">
                        <help>
                            Unique id of the test.
                        </help>
                    </Argument>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>
                            New name of the test.
                        </help>
                    </Argument>
                </Method2>
            
                <Method2 name=""OpenTest"">
                    <help>
                        Open a test from the database. This will displace a pre-existing test in the session.
                    </help>
                    <Argument name=""testId"" direction=""in"" type=""int32"">
                        <help>
                            Unique id of the test.
                        </help>
                    </Argument>
                    <Argument name=""test"" direction=""out"" type=""Test"">
                        <help>
                            Reference to the opened test.
                        </help>
                    </Argument>
                </Method2>
            
            
                <Method2 name=""OpenTestByName"">
                    <help>
                        Open a test from the database. This will displace a pre-existing test in the session.
                    </help>
                    <Argument name=""filename"" direction=""in"" type=""string"">
                        <help>
                            File name of the test.
                        </help>
                    </Argument>
                    <Argument name=""test"" direction=""out"" type=""Test"">
                        <help>
                            Reference to the opened test.
                        </help>
                    </Argument>
                </Method2>
            
                <Method2 name=""OpenTestResult"">
                    <help>
                        Open a test result from the database. This will displace a pre-existing test in the session.
                    </help>
                    <Argument name=""testResultId"" direction=""in"" type=""int32"">
                        <help>
                            Unique id of the test result.
                        </help>
                    </Argument>
                    <Argument name=""test"" direction=""out"" type=""Test"">
                        <help>
                            Reference to the opened test.
                        </help>
                    </Argument>
                </Method2>
            
                <Method2 name=""OpenTestResultByName"">
                    <help>
                        Open a test result from the database by file name. This will displace a pre-existing test in the session.
                    </help>
                    <Argument name=""filename"" direction=""in"" type=""string"">
                        <help>
                            File name of the test result.
                        </help>
                    </Argument>
                    <Argument name=""test"" direction=""out"" type=""Test"">
                        <help>
                            Reference to the opened test.
                        </help>
                    </Argument>
                </Method2>
            
                <Method2 name=""GetTestList"">
                    <help>
                        Retrieve a list of tests from the database.
                    </help>
                    <Argument name=""testName"" direction=""in"" type=""string"">
                        <help>
                            Name of the test or empty string. [?]
                        </help>
                    </Argument>
                    <Argument name=""userName"" direction=""in"" type=""string"">
                        <help>
                            User name or empty string. [?]
                        </help>
                    </Argument>
                    <Argument name=""dateTimeBegin"" direction=""in"" type=""int64"">
                        <help>
                            Beginning of search period. [Units???]
                        </help>
                    </Argument>
                    <Argument name=""dateTimeEnd"" direction=""in"" type=""int64"">
                        <help>
                            End of search period. [Units???]
                        </help>
                    </Argument>
                    <Argument name=""testInfoList"" direction=""out"" type=""Session.TestInfoList"">
                        <help>
                            Returned list of test information structures.
                        </help>
                    </Argument>
                </Method2>
            
                <Method2 name=""GetTestResultList"">
                    <help>
                        Retrieve a list of test results from the database.
                    </help>
                    <Argument name=""testName"" direction=""in"" type=""string"">
                        <help>
                            Name of the test or empty string. [?]
                        </help>
                    </Argument>
                    <Argument name=""userName"" direction=""in"" type=""string"">
                        <help>
                            User name or empty string. [?]
                        </help>
                    </Argument>
                    <Argument name=""dateTimeBegin"" direction=""in"" type=""int64"">
                        <help>
                            Beginning of search period. [Units???]
                        </help>
                    </Argument>
                    <Argument name=""dateTimeEnd"" direction=""in"" type=""int64"">
                        <help>
                            Beginning of search period. [Units???]
                        </help>
                    </Argument>
                    <Argument name=""testInfoList"" direction=""out"" type=""Session.TestInfoList"">
                        <help>
                            Returned list of test information structures.
                        </help>
                    </Argument>
                </Method2>
            
                <Method2 name=""GetAppName"">
                    <help>
                        Retrieve the name of the application the session was created for.
                    </help>
                    <Argument name=""name"" direction=""out"" type=""string"">
                        <help>
                            Name of the application.
                        </help>
                    </Argument>
                </Method2>
            
                <Method2 name=""GetTestXml"">
                    <help>
                        Retrieve XML representation of a test in the database.
                    </help>
                    <Argument name=""testId "" direction=""in"" type=""int32"">
                        <help>
                            Unique ID of the test.
                        </help>
                    </Argument>
                    <Argument name=""xml"" direction=""out"" type=""string"">
                        <help>
                            XML representation of the test.
                        </help>
                    </Argument>
                </Method2>
            
                <Method2 name=""GetTestResultXml"">
                    <help>
                        Retrieve XML representation of a test result in the database.
                    </help>
                    <Argument name=""testId "" direction=""in"" type=""int32"">
                        <help>
                            Unique ID of the test.
                        </help>
                    </Argument>
                    <Argument name=""xml"" direction=""out"" type=""string"">
                        <help>
                            XML representation of the test result.
                        </help>
                    </Argument>
                </Method2>
            
                <Method2 name=""SetPortGroupDefault"">
                    <help>Set the xml used to initialize new port groups</help>
                    <Argument name=""xml"" direction=""in"" type=""string"">
                        <help>The xml used to initialize new port groups</help>
                    </Argument>
                </Method2>
                
                <Enum name=""eEventType"">
                    <help>The list of events being reported by SystemEvent</help>
                    <Choices>
                        <Choice symbol=""kFsmEnteredStateUnconfigured"" value=""0""/>
                        <Choice symbol=""kFsmEnteredStateRebootPorts"" value=""1""/>
                        <Choice symbol=""kFsmEnteredStateTakeOwnership"" value=""2""/>
                        <Choice symbol=""kFsmEnteredStateReset"" value=""3""/>
                        <Choice symbol=""kFsmEnteredStateDodPackagesLoadStack"" value=""4""/>
                        <Choice symbol=""kFsmEnteredStateDodPackagesUnloadStack"" value=""5""/>
                        <Choice symbol=""kFsmEnteredStateConfigured"" value=""6""/>
                        <Choice symbol=""kFsmEnteredStateConfigStack"" value=""7""/>
                        <Choice symbol=""kFsmEnteredStatePostConfigStack"" value=""8""/>
                        <Choice symbol=""kFsmEnteredStateDeconfigStack"" value=""9""/>
                        <Choice symbol=""kFsmEnteredStateReleaseOwnership"" value=""10""/>
                        <Choice symbol=""kFsmEnteredStateOther"" value=""11""/>
                        <Choice symbol=""kFsmEnteredStateResetStack"" value=""12""/>
                        <Choice symbol=""kFsmEnteredRunStateGratArp"" value=""13""/>
                        <Choice symbol=""kFsmEnteredRunStateWaitLinkUp"" value=""14""/>
                        <Choice symbol=""kFsmEnteredRunStateConfigured"" value=""15""/>
                        <Choice symbol=""kUnconfigured"" value=""16""/>
                        <Choice symbol=""kConfigured"" value=""17""/>
                        <Choice symbol=""kTakeOwnership"" value=""18""/>
                        <Choice symbol=""kReleaseOwnership"" value=""19""/>
                        <Choice symbol=""kReset"" value=""20""/>
                        <Choice symbol=""kDodPackagesLoad"" value=""21""/>
                        <Choice symbol=""kDodPackagesUnload"" value=""22""/>
                        <Choice symbol=""kConfiguredPhysical"" value=""23""/>
                        <Choice symbol=""kRunning"" value=""24""/>
                        <Choice symbol=""kReady"" value=""25""/>
                        <Choice symbol=""kValidate"" value=""26""/>
                        <Choice symbol=""kRemovedConfig"" value=""27""/>
                        <Choice symbol=""kPluginInfo"" value=""28""/>
                        <Choice symbol=""kPluginError"" value=""29""/>
                    </Choices>
                </Enum>
                
                <Event name=""PostConfigError"">
                    <help>This error is thrown if something goes wrong after configure</help>
                    <Argument name=""errorMessage"" type=""string"">
                        <help>This event is triggered by post configure errors. The errorMessage explains the error</help>
                    </Argument>
                </Event>
            
                <Struct name=""EventData"" version=""1"" >
                    <help>Structure containing argument data for SystemEvents</help>
                    <Member name=""eventType"" type=""Session.eEventType"" version=""1"">
                        <help>The type of event being reported</help>
                    </Member>
                    <Member name=""eventMessage"" type=""string"" version=""1"">
                        <help>Message related to the event</help>
                    </Member>
                </Struct>
            
                <Event name=""SystemEvent"">
                    <help>Event object reporting Test events</help>
                    <Argument name=""eventData"" type=""Session.EventData"">
                         <help>The type of event being reported</help>    
                    </Argument>
                </Event>
            
                <Method2 name=""SetUserName"">
                    <help>(Re)set the user name for apply this session object</help>
                    <Argument name=""userName"" direction=""in"" type=""string"">
                    <help>New User name to apply to this session object</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""SetActivityModels"">
                    <help>Method to set the activity model</help>
                    <Argument name=""activityModels"" direction=""in"" type=""ActivityConfig.ActivityModelVector"">
                        <help>List of avtivity models to set</help>
                    </Argument>
                </Method2>
            	
                <Method2 name=""GetActivityModels"">
                    <help>Method to get the list of activity models</help>
                    <Argument name=""activityModels"" direction=""out"" type=""ActivityConfig.ActivityModelVector"">
                        <help>List of activity models</help>
                    </Argument>
                </Method2>
                
                <Method2	  name=""CreateTestServerUnitTestNode"">
                    <help>For internal unit test only</help>
                    <Argument name=""unitTestNode"" direction=""out"" type=""TestServerUnitTestNode"">
                    <help>returns unit test object</help>
                    </Argument>
                </Method2>
                
                <Method2	  name=""AddLicense"">
                    <help>Activates licensed plug-in. For Ixlevik applications use only.</help>
                    <Argument name=""featureId"" direction=""in"" type=""string"">
                    <help>License Id of plug-in to enable.</help>
                    </Argument>
                </Method2>
            
                <!-- ********************************************************* -->
                <Method2 name=""Internal_EnableActionBehaviorMessages"">
                  <help>
                    Note: This is an internal Unit test method.
                    Turn on or off ActionBehaviorMessage collection
                  </help>
                  <Argument name=""enable"" direction=""in"" type=""bool"">
                    <help>The enabler parameter for the call</help>
                  </Argument>
                </Method2>
                <Method2 name=""Internal_GetActionBehaviorMessages"">
                  <help>
                    Note: This is an internal Unit test method.
                    Get all action behavior internal log messages.
                  </help>
                  <Argument name=""clear"" direction=""in"" type=""bool"">
                    <help>clear messages after getting them</help>
                  </Argument>
                  <Argument name=""messagelist"" direction=""out""
                    type=""GenericTestModel.StringVector"">
                    <help>Requested message (string) list</help>
                  </Argument>
                </Method2>
                <!-- ********************************************************* -->
            	
            </Node>
        ";

		///<summary>
		///MetaSchema for the class defined in MetaSchema
		///</summary>
		public new static readonly valdelin.scs.SchemaNode ms_metaSchema;

		///<summary>
		///Remote methods supported by this class, keyed by fingerprint
		///</summary>
		protected new static readonly System.Collections.Hashtable ms_Methods;

		/// <summary>
		/// Statically initializes the meta-schema for the class.
		/// </summary>
		static SessionSkeleton() 
		{
			ms_metaSchema = new valdelin.scs.SchemaNode(kMetaSchema, valdelin.ct.XProtocolObjectSkeleton.ms_metaSchema);

			ms_Methods = null;
			ms_Methods = (System.Collections.Hashtable)valdelin.ct.XProtocolObjectSkeleton.ms_Methods.Clone();
			ms_Methods.Add("SetErrorInjectionTags/in_string", new valdelin.ct.XRemoteMethod("SetErrorInjectionTags/in_string", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_SetErrorInjectionTags_1)));
			ms_Methods.Add("SetCardsSupportedByApplication/in_Session.SupportedCardList", new valdelin.ct.XRemoteMethod("SetCardsSupportedByApplication/in_Session.SupportedCardList", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_SetCardsSupportedByApplication_2)));
			ms_Methods.Add("SetPluginsSupportedByApplication/in_Session.SupportedPluginList", new valdelin.ct.XRemoteMethod("SetPluginsSupportedByApplication/in_Session.SupportedPluginList", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_SetPluginsSupportedByApplication_3)));
			ms_Methods.Add("ClearHardwareTimeStamp", new valdelin.ct.XRemoteMethod("ClearHardwareTimeStamp", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_ClearHardwareTimeStamp_4)));
			ms_Methods.Add("ConfigureTest", new valdelin.ct.XRemoteMethod("ConfigureTest", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_ConfigureTest_5)));
			ms_Methods.Add("DeconfigureTest", new valdelin.ct.XRemoteMethod("DeconfigureTest", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_DeconfigureTest_6)));
			ms_Methods.Add("StartTest", new valdelin.ct.XRemoteMethod("StartTest", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_StartTest_7)));
			ms_Methods.Add("StopTest", new valdelin.ct.XRemoteMethod("StopTest", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_StopTest_8)));
			ms_Methods.Add("CancelTest", new valdelin.ct.XRemoteMethod("CancelTest", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_CancelTest_9)));
			ms_Methods.Add("CloseTest", new valdelin.ct.XRemoteMethod("CloseTest", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_CloseTest_10)));
			ms_Methods.Add("Ping", new valdelin.ct.XRemoteMethod("Ping", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_Ping_11)));
			ms_Methods.Add("Close", new valdelin.ct.XRemoteMethod("Close", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_Close_12)));
			ms_Methods.Add("CreateTest/out_Test", new valdelin.ct.XRemoteMethod("CreateTest/out_Test", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_CreateTest_13)));
			ms_Methods.Add("DeleteTest/in_int32", new valdelin.ct.XRemoteMethod("DeleteTest/in_int32", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_DeleteTest_14)));
			ms_Methods.Add("RenameTest/in_int32/in_string", new valdelin.ct.XRemoteMethod("RenameTest/in_int32/in_string", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_RenameTest_15)));
			ms_Methods.Add("OpenTest/in_int32/out_Test", new valdelin.ct.XRemoteMethod("OpenTest/in_int32/out_Test", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_OpenTest_16)));
			ms_Methods.Add("OpenTestByName/in_string/out_Test", new valdelin.ct.XRemoteMethod("OpenTestByName/in_string/out_Test", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_OpenTestByName_17)));
			ms_Methods.Add("OpenTestResult/in_int32/out_Test", new valdelin.ct.XRemoteMethod("OpenTestResult/in_int32/out_Test", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_OpenTestResult_18)));
			ms_Methods.Add("OpenTestResultByName/in_string/out_Test", new valdelin.ct.XRemoteMethod("OpenTestResultByName/in_string/out_Test", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_OpenTestResultByName_19)));
			ms_Methods.Add("GetTestList/in_string/in_string/in_int64/in_int64/out_Session.TestInfoList", new valdelin.ct.XRemoteMethod("GetTestList/in_string/in_string/in_int64/in_int64/out_Session.TestInfoList", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_GetTestList_20)));
			ms_Methods.Add("GetTestResultList/in_string/in_string/in_int64/in_int64/out_Session.TestInfoList", new valdelin.ct.XRemoteMethod("GetTestResultList/in_string/in_string/in_int64/in_int64/out_Session.TestInfoList", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_GetTestResultList_21)));
			ms_Methods.Add("GetAppName/out_string", new valdelin.ct.XRemoteMethod("GetAppName/out_string", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_GetAppName_22)));
			ms_Methods.Add("GetTestXml/in_int32/out_string", new valdelin.ct.XRemoteMethod("GetTestXml/in_int32/out_string", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_GetTestXml_23)));
			ms_Methods.Add("GetTestResultXml/in_int32/out_string", new valdelin.ct.XRemoteMethod("GetTestResultXml/in_int32/out_string", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_GetTestResultXml_24)));
			ms_Methods.Add("SetPortGroupDefault/in_string", new valdelin.ct.XRemoteMethod("SetPortGroupDefault/in_string", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_SetPortGroupDefault_25)));
			ms_Methods.Add("SetUserName/in_string", new valdelin.ct.XRemoteMethod("SetUserName/in_string", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_SetUserName_26)));
			ms_Methods.Add("SetActivityModels/in_ActivityConfig.ActivityModelVector", new valdelin.ct.XRemoteMethod("SetActivityModels/in_ActivityConfig.ActivityModelVector", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_SetActivityModels_27)));
			ms_Methods.Add("GetActivityModels/out_ActivityConfig.ActivityModelVector", new valdelin.ct.XRemoteMethod("GetActivityModels/out_ActivityConfig.ActivityModelVector", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_GetActivityModels_28)));
			ms_Methods.Add("CreateTestServerUnitTestNode/out_TestServerUnitTestNode", new valdelin.ct.XRemoteMethod("CreateTestServerUnitTestNode/out_TestServerUnitTestNode", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_CreateTestServerUnitTestNode_29)));
			ms_Methods.Add("AddLicense/in_string", new valdelin.ct.XRemoteMethod("AddLicense/in_string", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_AddLicense_30)));
			ms_Methods.Add("Internal_EnableActionBehaviorMessages/in_bool", new valdelin.ct.XRemoteMethod("Internal_EnableActionBehaviorMessages/in_bool", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_Internal_EnableActionBehaviorMessages_31)));
			ms_Methods.Add("Internal_GetActionBehaviorMessages/in_bool/out_GenericTestModel.StringVector", new valdelin.ct.XRemoteMethod("Internal_GetActionBehaviorMessages/in_bool/out_GenericTestModel.StringVector", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_Internal_GetActionBehaviorMessages_32)));
		}

		protected valdelin.ct.PropertyObject m_runningTest = null;

		protected valdelin.ct.PropertyObject m_editableTest = null;

		protected valdelin.ct.PropertyBool m_doWaitLinkUp = null;

		protected valdelin.ct.PropertyBool m_doGratArp = null;

		protected valdelin.ct.PropertyBool m_doInterfaceCheck = null;

		protected MAIServiceExtensionList m_serviceExtensionList = null;

		protected valdelin.ct.PropertyBool m_waitForLinkUp = null;

		public SessionSkeleton()
		{
			System.Collections.SortedList metaPropList = ms_metaSchema.GetPropertyMap();
			m_runningTest = new valdelin.ct.PropertyObject((valdelin.scs.Schema)metaPropList["runningTest"], typeof(Test), this);
			m_editableTest = new valdelin.ct.PropertyObject((valdelin.scs.Schema)metaPropList["editableTest"], typeof(Test), this);
			m_doWaitLinkUp = new valdelin.ct.PropertyBool(false, (valdelin.scs.Schema)metaPropList["doWaitLinkUp"], this);
			m_doGratArp = new valdelin.ct.PropertyBool(false, (valdelin.scs.Schema)metaPropList["doGratArp"], this);
			m_doInterfaceCheck = new valdelin.ct.PropertyBool(false, (valdelin.scs.Schema)metaPropList["doInterfaceCheck"], this);
			m_serviceExtensionList = new MAIServiceExtensionList((valdelin.scs.Schema)metaPropList["serviceExtensionList"], this);
			m_waitForLinkUp = new valdelin.ct.PropertyBool(false, (valdelin.scs.Schema)metaPropList["waitForLinkUp"], this);
		}

		override public void Dispose() 
		{
			if(!m_disposed)
			{
				base.Dispose();
				m_runningTest.Dispose();
				m_editableTest.Dispose();
				m_doWaitLinkUp.Dispose();
				m_doGratArp.Dispose();
				m_doInterfaceCheck.Dispose();
				m_serviceExtensionList.Dispose();
				m_waitForLinkUp.Dispose();
			}
		}

		/// <summary>
		/// The metaschema for this object.
		/// </summary>
		public override valdelin.scs.SchemaNode schema
		{
			get 
			{
				return ms_metaSchema;
			}
		}

		[valdelin.ct.SerializableProperty]
		public Test runningTest
		{
			get
			{
				return (Test)m_runningTest.Value;
			}
			set
			{
				valdelin.ct.ServerObjectBase oldValue = m_runningTest.Value;

				// If the new value is identical to the old value, there's nothing to do.
				if(System.Object.Equals(oldValue, value))
					return;

				// If there's a change pending...
				if(EventRunningTestChanging != null)
				{
					// Invoke any handlers of the change pending event.  This is called
					// prior to the actual change being made.  *** No locks are held at this point ***.
					EventRunningTestChanging(this, new valdelin.ct.ValueChangeEvent("runningTest", oldValue, value));
				}

				// Save the data value in the local data value.
				m_runningTest.Value = value;

				// If there's a change...
				if(EventRunningTestChanged != null)
				{
					// Invoke any handlers of the change made event.  This is called
					// after the actual change has been made.  *** No locks are held at this point ***.
					valdelin.ct.ExecContext.CurrentContext.ProcessEvent(EventRunningTestChanged, this, new valdelin.ct.ValueChangeEvent(m_runningTest.Name, oldValue, value));
				}   
			}
		}

		public event valdelin.ct.ValueChangeHandler EventRunningTestChanging; 

		public event valdelin.ct.ValueChangeHandler EventRunningTestChanged; 

		[valdelin.ct.SerializableProperty]
		public Test editableTest
		{
			get
			{
				return (Test)m_editableTest.Value;
			}
			set
			{
				valdelin.ct.ServerObjectBase oldValue = m_editableTest.Value;

				// If the new value is identical to the old value, there's nothing to do.
				if(System.Object.Equals(oldValue, value))
					return;

				// If there's a change pending...
				if(EventEditableTestChanging != null)
				{
					// Invoke any handlers of the change pending event.  This is called
					// prior to the actual change being made.  *** No locks are held at this point ***.
					EventEditableTestChanging(this, new valdelin.ct.ValueChangeEvent("editableTest", oldValue, value));
				}

				// Save the data value in the local data value.
				m_editableTest.Value = value;

				// If there's a change...
				if(EventEditableTestChanged != null)
				{
					// Invoke any handlers of the change made event.  This is called
					// after the actual change has been made.  *** No locks are held at this point ***.
					valdelin.ct.ExecContext.CurrentContext.ProcessEvent(EventEditableTestChanged, this, new valdelin.ct.ValueChangeEvent(m_editableTest.Name, oldValue, value));
				}   
			}
		}

		public event valdelin.ct.ValueChangeHandler EventEditableTestChanging; 

		public event valdelin.ct.ValueChangeHandler EventEditableTestChanged; 

		[valdelin.ct.SerializableProperty]
		public bool doWaitLinkUp
		{
			get
			{
				return m_doWaitLinkUp.v;
			}
			set
			{
				object oldValue = m_doWaitLinkUp.v;

				// If the new value is identical to the old value, there's nothing to do.
				if(System.Object.Equals(oldValue, value))
					return;

				// If there's a change pending...
				if(EventDoWaitLinkUpChanging != null && !valdelin.ct.ExecContext.CurrentContext.DisableEvents)
				{
					// Invoke any handlers of the change pending event.  This is called
					// prior to the actual change being made.  *** No locks are held at this point ***.
					EventDoWaitLinkUpChanging(this, new valdelin.ct.ValueChangeEvent(m_doWaitLinkUp.Name, oldValue, value));
				}

				// Save the data value in the local data value.
				m_doWaitLinkUp.v = value;

				// If there's a change...
				if(EventDoWaitLinkUpChanged != null)
				{
					// Invoke any handlers of the change made event.  This is called
					// after the actual change has been made.  *** No locks are held at this point ***.
					valdelin.ct.ExecContext.CurrentContext.ProcessEvent(EventDoWaitLinkUpChanged, this, new valdelin.ct.ValueChangeEvent(m_doWaitLinkUp.Name, oldValue, value));
				}   
			}
		}

		public event valdelin.ct.ValueChangeHandler EventDoWaitLinkUpChanging; 

		public event valdelin.ct.ValueChangeHandler EventDoWaitLinkUpChanged; 

		[valdelin.ct.SerializableProperty]
		public bool doGratArp
		{
			get
			{
				return m_doGratArp.v;
			}
			set
			{
				object oldValue = m_doGratArp.v;

				// If the new value is identical to the old value, there's nothing to do.
				if(System.Object.Equals(oldValue, value))
					return;

				// If there's a change pending...
				if(EventDoGratArpChanging != null && !valdelin.ct.ExecContext.CurrentContext.DisableEvents)
				{
					// Invoke any handlers of the change pending event.  This is called
					// prior to the actual change being made.  *** No locks are held at this point ***.
					EventDoGratArpChanging(this, new valdelin.ct.ValueChangeEvent(m_doGratArp.Name, oldValue, value));
				}

				// Save the data value in the local data value.
				m_doGratArp.v = value;

				// If there's a change...
				if(EventDoGratArpChanged != null)
				{
					// Invoke any handlers of the change made event.  This is called
					// after the actual change has been made.  *** No locks are held at this point ***.
					valdelin.ct.ExecContext.CurrentContext.ProcessEvent(EventDoGratArpChanged, this, new valdelin.ct.ValueChangeEvent(m_doGratArp.Name, oldValue, value));
				}   
			}
		}

		public event valdelin.ct.ValueChangeHandler EventDoGratArpChanging; 

		public event valdelin.ct.ValueChangeHandler EventDoGratArpChanged; 

		[valdelin.ct.SerializableProperty]
		public bool doInterfaceCheck
		{
			get
			{
				return m_doInterfaceCheck.v;
			}
			set
			{
				object oldValue = m_doInterfaceCheck.v;

				// If the new value is identical to the old value, there's nothing to do.
				if(System.Object.Equals(oldValue, value))
					return;

				// If there's a change pending...
				if(EventDoInterfaceCheckChanging != null && !valdelin.ct.ExecContext.CurrentContext.DisableEvents)
				{
					// Invoke any handlers of the change pending event.  This is called
					// prior to the actual change being made.  *** No locks are held at this point ***.
					EventDoInterfaceCheckChanging(this, new valdelin.ct.ValueChangeEvent(m_doInterfaceCheck.Name, oldValue, value));
				}

				// Save the data value in the local data value.
				m_doInterfaceCheck.v = value;

				// If there's a change...
				if(EventDoInterfaceCheckChanged != null)
				{
					// Invoke any handlers of the change made event.  This is called
					// after the actual change has been made.  *** No locks are held at this point ***.
					valdelin.ct.ExecContext.CurrentContext.ProcessEvent(EventDoInterfaceCheckChanged, this, new valdelin.ct.ValueChangeEvent(m_doInterfaceCheck.Name, oldValue, value));
				}   
			}
		}

		public event valdelin.ct.ValueChangeHandler EventDoInterfaceCheckChanging; 

		public event valdelin.ct.ValueChangeHandler EventDoInterfaceCheckChanged; 

		public class MAIServiceExtensionList : valdelin.ct.PropertyObjectList
		{
			public MAIServiceExtensionList(valdelin.scs.Schema i_schema, valdelin.ct.ServerObjectBase i_parent): base(i_schema, typeof(ServiceExtension), true, i_parent) {}
			public ServiceExtension this[int i_index] 
			{
				get 
				{
					return (ServiceExtension)base[i_index];
				}
				set 
				{ 
					base[i_index] = value;
				}
			}
			public void Insert(int i_index, ServiceExtension i_value) 
			{
				base.Insert(i_index, i_value);
			}
			public int Add(ServiceExtension i_value) 
			{
				return base.Add(i_value);
			}
			public bool Contains(ServiceExtension i_value) 
			{
				return base.Contains(i_value);
			}
			public int IndexOf(ServiceExtension i_value) 
			{
				return base.IndexOf(i_value);
			}
			public void Remove(ServiceExtension i_value) 
			{
				base.Remove(i_value);
			}
		}

		[valdelin.ct.SerializableProperty]
		public MAIServiceExtensionList serviceExtensionList
		{
			get
			{
				return m_serviceExtensionList;
			}
		}

		[valdelin.ct.SerializableProperty]
		public bool waitForLinkUp
		{
			get
			{
				return m_waitForLinkUp.v;
			}
			set
			{
				object oldValue = m_waitForLinkUp.v;

				// If the new value is identical to the old value, there's nothing to do.
				if(System.Object.Equals(oldValue, value))
					return;

				// If there's a change pending...
				if(EventWaitForLinkUpChanging != null && !valdelin.ct.ExecContext.CurrentContext.DisableEvents)
				{
					// Invoke any handlers of the change pending event.  This is called
					// prior to the actual change being made.  *** No locks are held at this point ***.
					EventWaitForLinkUpChanging(this, new valdelin.ct.ValueChangeEvent(m_waitForLinkUp.Name, oldValue, value));
				}

				// Save the data value in the local data value.
				m_waitForLinkUp.v = value;

				// If there's a change...
				if(EventWaitForLinkUpChanged != null)
				{
					// Invoke any handlers of the change made event.  This is called
					// after the actual change has been made.  *** No locks are held at this point ***.
					valdelin.ct.ExecContext.CurrentContext.ProcessEvent(EventWaitForLinkUpChanged, this, new valdelin.ct.ValueChangeEvent(m_waitForLinkUp.Name, oldValue, value));
				}   
			}
		}

		public event valdelin.ct.ValueChangeHandler EventWaitForLinkUpChanging; 

		public event valdelin.ct.ValueChangeHandler EventWaitForLinkUpChanged; 

		///<summary>
		///Capture the given remote method with the given 
		///fingerprint, if it is supported by this object.
		///</summary>
		public static valdelin.ct.XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
		{
			return (valdelin.ct.XRemoteMethod)(ms_Methods[i_fingerprint]);
		}

		///<summary>
		///Capture the given remote method with the given 
		///fingerprint, if it is supported by this object.
		///</summary>
		public override valdelin.ct.XRemoteMethod GetRemoteMethod(string i_fingerprint)
		{
			return (valdelin.ct.XRemoteMethod)(ms_Methods[i_fingerprint]);
		}

		protected abstract void SetErrorInjectionTags_impl(string i_i_errorTags);
		protected abstract void SetCardsSupportedByApplication_impl(SupportedCardList i_supportedCardList);
		protected abstract void SetPluginsSupportedByApplication_impl(SupportedPluginList i_supportedPluginList);
		protected abstract void ClearHardwareTimeStamp_impl();
		protected abstract void ConfigureTest_impl(valdelin.ct.XmlRequestContext i_context);
		protected abstract void DeconfigureTest_impl(valdelin.ct.XmlRequestContext i_context);
		protected abstract void StartTest_impl(valdelin.ct.XmlRequestContext i_context);
		protected abstract void StopTest_impl(valdelin.ct.XmlRequestContext i_context);
		protected abstract void CancelTest_impl(valdelin.ct.XmlRequestContext i_context);
		protected abstract void CloseTest_impl();
		protected abstract void Ping_impl();
		protected abstract void Close_impl();
		protected abstract void CreateTest_impl(out Test o_test);
		protected abstract void DeleteTest_impl(int i_testId);
		protected abstract void RenameTest_impl(int i_testId, string i_name);
		protected abstract void OpenTest_impl(int i_testId, out Test o_test);
		protected abstract void OpenTestByName_impl(string i_filename, out Test o_test);
		protected abstract void OpenTestResult_impl(int i_testResultId, out Test o_test);
		protected abstract void OpenTestResultByName_impl(string i_filename, out Test o_test);
		protected abstract void GetTestList_impl(string i_testName, string i_userName, long i_dateTimeBegin, long i_dateTimeEnd, out TestInfoList o_testInfoList);
		protected abstract void GetTestResultList_impl(string i_testName, string i_userName, long i_dateTimeBegin, long i_dateTimeEnd, out TestInfoList o_testInfoList);
		protected abstract void GetAppName_impl(out string o_name);
		protected abstract void GetTestXml_impl(int i_testId, out string o_xml);
		protected abstract void GetTestResultXml_impl(int i_testId, out string o_xml);
		protected abstract void SetPortGroupDefault_impl(string i_xml);
		protected abstract void SetUserName_impl(string i_userName);
		protected abstract void SetActivityModels_impl(ActivityConfigSkeleton.ActivityModelVector i_activityModels);
		protected abstract void GetActivityModels_impl(out ActivityConfigSkeleton.ActivityModelVector o_activityModels);
		protected abstract void CreateTestServerUnitTestNode_impl(out TestServerUnitTestNode o_unitTestNode);
		protected abstract void AddLicense_impl(string i_featureId);
		protected abstract void Internal_EnableActionBehaviorMessages_impl(bool i_enable);
		protected abstract void Internal_GetActionBehaviorMessages_impl(bool i_clear, out GenericTestModelSkeleton.StringVector o_messagelist);

		private static void Xml_SetErrorInjectionTags_1(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _errorTags
			string arg1;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (string)i_context.GetArg(typeof(string), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).SetErrorInjectionTags_impl(arg1);
				i_context.BeginResponse();

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_SetCardsSupportedByApplication_2(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _supportedCardList
			SupportedCardList arg1;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (SupportedCardList)i_context.GetArg(typeof(SupportedCardList), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).SetCardsSupportedByApplication_impl(arg1);
				i_context.BeginResponse();

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_SetPluginsSupportedByApplication_3(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _supportedPluginList
			SupportedPluginList arg1;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (SupportedPluginList)i_context.GetArg(typeof(SupportedPluginList), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).SetPluginsSupportedByApplication_impl(arg1);
				i_context.BeginResponse();

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_ClearHardwareTimeStamp_4(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			using(new valdelin.ct.Lock(i_object))
			{

				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).ClearHardwareTimeStamp_impl();
				i_context.BeginResponse();

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_ConfigureTest_5(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			using(new valdelin.ct.Lock(i_object))
			{

				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).ConfigureTest_impl(i_context);
			}
		}
		private static void Xml_DeconfigureTest_6(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			using(new valdelin.ct.Lock(i_object))
			{

				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).DeconfigureTest_impl(i_context);
			}
		}
		private static void Xml_StartTest_7(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			using(new valdelin.ct.Lock(i_object))
			{

				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).StartTest_impl(i_context);
			}
		}
		private static void Xml_StopTest_8(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			using(new valdelin.ct.Lock(i_object))
			{

				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).StopTest_impl(i_context);
			}
		}
		private static void Xml_CancelTest_9(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			using(new valdelin.ct.Lock(i_object))
			{

				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).CancelTest_impl(i_context);
			}
		}
		private static void Xml_CloseTest_10(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			using(new valdelin.ct.Lock(i_object))
			{

				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).CloseTest_impl();
				i_context.BeginResponse();

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_Ping_11(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			using(new valdelin.ct.Lock(i_object))
			{

				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).Ping_impl();
				i_context.BeginResponse();

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_Close_12(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			using(new valdelin.ct.Lock(i_object))
			{

				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).Close_impl();
				i_context.BeginResponse();

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_CreateTest_13(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//o _test
			Test arg1;
			using(new valdelin.ct.Lock(i_object))
			{

				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).CreateTest_impl(out arg1);
				i_context.BeginResponse();

				i_context.AddRetval(arg1);

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_DeleteTest_14(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _testId
			int arg1;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (int)i_context.GetArg(typeof(int), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).DeleteTest_impl(arg1);
				i_context.BeginResponse();

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_RenameTest_15(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _testId
			int arg1;
			//i _name
			string arg2;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (int)i_context.GetArg(typeof(int), 0);

				arg2 = (string)i_context.GetArg(typeof(string), 1);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).RenameTest_impl(arg1, arg2);
				i_context.BeginResponse();

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_OpenTest_16(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _testId
			int arg1;
			//o _test
			Test arg2;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (int)i_context.GetArg(typeof(int), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).OpenTest_impl(arg1, out arg2);
				i_context.BeginResponse();

				i_context.AddRetval(arg2);

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_OpenTestByName_17(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _filename
			string arg1;
			//o _test
			Test arg2;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (string)i_context.GetArg(typeof(string), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).OpenTestByName_impl(arg1, out arg2);
				i_context.BeginResponse();

				i_context.AddRetval(arg2);

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_OpenTestResult_18(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _testResultId
			int arg1;
			//o _test
			Test arg2;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (int)i_context.GetArg(typeof(int), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).OpenTestResult_impl(arg1, out arg2);
				i_context.BeginResponse();

				i_context.AddRetval(arg2);

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_OpenTestResultByName_19(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _filename
			string arg1;
			//o _test
			Test arg2;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (string)i_context.GetArg(typeof(string), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).OpenTestResultByName_impl(arg1, out arg2);
				i_context.BeginResponse();

				i_context.AddRetval(arg2);

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_GetTestList_20(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _testName
			string arg1;
			//i _userName
			string arg2;
			//i _dateTimeBegin
			long arg3;
			//i _dateTimeEnd
			long arg4;
			//o _testInfoList
			TestInfoList arg5;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (string)i_context.GetArg(typeof(string), 0);

				arg2 = (string)i_context.GetArg(typeof(string), 1);

				arg3 = (long)i_context.GetArg(typeof(long), 2);

				arg4 = (long)i_context.GetArg(typeof(long), 3);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).GetTestList_impl(arg1, arg2, arg3, arg4, out arg5);
				i_context.BeginResponse();

				i_context.AddRetval(arg5);

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_GetTestResultList_21(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _testName
			string arg1;
			//i _userName
			string arg2;
			//i _dateTimeBegin
			long arg3;
			//i _dateTimeEnd
			long arg4;
			//o _testInfoList
			TestInfoList arg5;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (string)i_context.GetArg(typeof(string), 0);

				arg2 = (string)i_context.GetArg(typeof(string), 1);

				arg3 = (long)i_context.GetArg(typeof(long), 2);

				arg4 = (long)i_context.GetArg(typeof(long), 3);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).GetTestResultList_impl(arg1, arg2, arg3, arg4, out arg5);
				i_context.BeginResponse();

				i_context.AddRetval(arg5);

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_GetAppName_22(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//o _name
			string arg1;
			using(new valdelin.ct.Lock(i_object))
			{

				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).GetAppName_impl(out arg1);
				i_context.BeginResponse();

				i_context.AddRetval(arg1);

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_GetTestXml_23(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _testId 
			int arg1;
			//o _xml
			string arg2;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (int)i_context.GetArg(typeof(int), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).GetTestXml_impl(arg1, out arg2);
				i_context.BeginResponse();

				i_context.AddRetval(arg2);

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_GetTestResultXml_24(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _testId 
			int arg1;
			//o _xml
			string arg2;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (int)i_context.GetArg(typeof(int), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).GetTestResultXml_impl(arg1, out arg2);
				i_context.BeginResponse();

				i_context.AddRetval(arg2);

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_SetPortGroupDefault_25(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _xml
			string arg1;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (string)i_context.GetArg(typeof(string), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).SetPortGroupDefault_impl(arg1);
				i_context.BeginResponse();

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_SetUserName_26(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _userName
			string arg1;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (string)i_context.GetArg(typeof(string), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).SetUserName_impl(arg1);
				i_context.BeginResponse();

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_SetActivityModels_27(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _activityModels
			ActivityConfigSkeleton.ActivityModelVector arg1;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (ActivityConfigSkeleton.ActivityModelVector)i_context.GetArg(typeof(ActivityConfigSkeleton.ActivityModelVector), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).SetActivityModels_impl(arg1);
				i_context.BeginResponse();

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_GetActivityModels_28(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//o _activityModels
			ActivityConfigSkeleton.ActivityModelVector arg1;
			using(new valdelin.ct.Lock(i_object))
			{

				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).GetActivityModels_impl(out arg1);
				i_context.BeginResponse();

				i_context.AddRetval(arg1);

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_CreateTestServerUnitTestNode_29(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//o _unitTestNode
			TestServerUnitTestNode arg1;
			using(new valdelin.ct.Lock(i_object))
			{

				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).CreateTestServerUnitTestNode_impl(out arg1);
				i_context.BeginResponse();

				i_context.AddRetval(arg1);

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_AddLicense_30(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _featureId
			string arg1;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (string)i_context.GetArg(typeof(string), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).AddLicense_impl(arg1);
				i_context.BeginResponse();

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_Internal_EnableActionBehaviorMessages_31(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _enable
			bool arg1;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (bool)i_context.GetArg(typeof(bool), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).Internal_EnableActionBehaviorMessages_impl(arg1);
				i_context.BeginResponse();

				i_context.EndAndSendResponse();
			}
		}
		private static void Xml_Internal_GetActionBehaviorMessages_32(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			//i _clear
			bool arg1;
			//o _messagelist
			GenericTestModelSkeleton.StringVector arg2;
			using(new valdelin.ct.Lock(i_object))
			{

				arg1 = (bool)i_context.GetArg(typeof(bool), 0);


				i_context.ReleaseArgs();

				((SessionSkeleton)i_object).Internal_GetActionBehaviorMessages_impl(arg1, out arg2);
				i_context.BeginResponse();

				i_context.AddRetval(arg2);

				i_context.EndAndSendResponse();
			}
		}
		public override bool EventMatcher(valdelin.ct.XmlRequestContext i_context)
		{
    
			if (i_context.fingerprint == "PostConfigError")
			{
				this.PostConfigError.ProcessMessage(i_context);
				return true;
			}
			if (i_context.fingerprint == "SystemEvent")
			{
				this.SystemEvent.ProcessMessage(i_context);
				return true;
			}
			return base.EventMatcher(i_context);
		}
		public class SupportedCardList : valdelin.ct.Udt1List
		{
			public override System.Type ElementType { get{ return typeof(string); }}
			public string this[int i_index] {
				get { return (string)m_list[i_index];}
				set { m_list[i_index] = value;     }}

			public void Insert(int i_index, string i_value) 
			{
				m_list.Insert(i_index, i_value);
			}

			public void Remove(string i_value) 
			{
				m_list.Remove(i_value);
			}

			public bool Contains(string i_value) 
			{
				return m_list.Contains(i_value);
			}

			public int IndexOf(string i_value) 
			{
				return m_list.IndexOf(i_value);
			}

			public int Add(string i_value) 
			{
				return m_list.Add(i_value);
			}
		}
		public class SupportedPluginList : valdelin.ct.Udt1List
		{
			public override System.Type ElementType { get{ return typeof(string); }}
			public string this[int i_index] {
				get { return (string)m_list[i_index];}
				set { m_list[i_index] = value;     }}

			public void Insert(int i_index, string i_value) 
			{
				m_list.Insert(i_index, i_value);
			}

			public void Remove(string i_value) 
			{
				m_list.Remove(i_value);
			}

			public bool Contains(string i_value) 
			{
				return m_list.Contains(i_value);
			}

			public int IndexOf(string i_value) 
			{
				return m_list.IndexOf(i_value);
			}

			public int Add(string i_value) 
			{
				return m_list.Add(i_value);
			}
		}
		public class TestInfo : valdelin.ct.Udt1Struct
		{
			
			private int m_id = 0;

			public int id { get {return m_id; } set {m_id = value; } }

			private string m_testName = "";

			public string testName { get {return m_testName; } set {m_testName = value; } }

			private string m_userName = "";

			public string userName { get {return m_userName; } set {m_userName = value; } }

			private long m_dateTime = 0;

			public long dateTime { get {return m_dateTime; } set {m_dateTime = value; } }
		}
		public class TestInfoList : valdelin.ct.Udt1List
		{
			public override System.Type ElementType { get{ return typeof(TestInfo); }}
			public TestInfo this[int i_index] {
				get { return (TestInfo)m_list[i_index];}
				set { m_list[i_index] = value;     }}

			public void Insert(int i_index, TestInfo i_value) 
			{
				m_list.Insert(i_index, i_value);
			}

			public void Remove(TestInfo i_value) 
			{
				m_list.Remove(i_value);
			}

			public bool Contains(TestInfo i_value) 
			{
				return m_list.Contains(i_value);
			}

			public int IndexOf(TestInfo i_value) 
			{
				return m_list.IndexOf(i_value);
			}

			public int Add(TestInfo i_value) 
			{
				return m_list.Add(i_value);
			}
		}
		public enum eEventType
		{ kFsmEnteredStateUnconfigured, kFsmEnteredStateRebootPorts, kFsmEnteredStateTakeOwnership, kFsmEnteredStateReset, kFsmEnteredStateDodPackagesLoadStack, kFsmEnteredStateDodPackagesUnloadStack, kFsmEnteredStateConfigured, kFsmEnteredStateConfigStack, kFsmEnteredStatePostConfigStack, kFsmEnteredStateDeconfigStack, kFsmEnteredStateReleaseOwnership, kFsmEnteredStateOther, kFsmEnteredStateResetStack, kFsmEnteredRunStateGratArp, kFsmEnteredRunStateWaitLinkUp, kFsmEnteredRunStateConfigured, kUnconfigured, kConfigured, kTakeOwnership, kReleaseOwnership, kReset, kDodPackagesLoad, kDodPackagesUnload, kConfiguredPhysical, kRunning, kReady, kValidate, kRemovedConfig, kPluginInfo, kPluginError }
		public class EventData : valdelin.ct.Udt1Struct
		{
			
			private SessionSkeleton.eEventType m_eventType = SessionSkeleton.eEventType.kFsmEnteredStateUnconfigured;

			public SessionSkeleton.eEventType eventType { get {return m_eventType; } set {m_eventType = value; } }

			private string m_eventMessage = "";

			public string eventMessage { get {return m_eventMessage; } set {m_eventMessage = value; } }
		}
		public class PostConfigErrorEvent : valdelin.ct.XProtocolEvent
		{
			public void Invoke(string i_errorMessage)
			{
				object[] packet = new object[]{i_errorMessage}; 
				valdelin.ct.XPChannel.EmitEvent(this, packet); 
			}
		}
		public PostConfigErrorEvent PostConfigError = new PostConfigErrorEvent();
		public class SystemEventEvent : valdelin.ct.XProtocolEvent
		{
			public void Invoke(EventData i_eventData)
			{
				object[] packet = new object[]{i_eventData}; 
				valdelin.ct.XPChannel.EmitEvent(this, packet); 
			}
		}
		public SystemEventEvent SystemEvent = new SystemEventEvent();
		public static new valdelin.ct.PackageManager.ClassInfo _classInfo
		{
			get
			{
				System.Collections.ArrayList udtVersions = new System.Collections.ArrayList();
				udtVersions.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("Session.TestInfo", 1, false));
				udtVersions.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("Session.EventData", 1, false));
				udtVersions.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("Session", 1, false)); 
				return new valdelin.ct.PackageManager.ClassInfo(valdelin.ct.XProtocolObjectSkeleton._classInfo, typeof(Session), "Session", 1, false, udtVersions,"");
			}
		}
	}
	
}
