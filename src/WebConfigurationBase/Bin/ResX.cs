/*
 * Exposes each text of the WebConfigurationBase resource table as a static member, so callers name
 * a text through an identifier instead of repeating the table name and key by hand. Every entry
 * comes as a pair. The plain member asks ATResourceServices for the text at the moment it is read.
 * The member ending in Obj builds a new ATResourceString carrying the same table name, key and any
 * argument. Entries whose text takes a value are methods with one argument, wrapped in a
 * one-element array and handed to ATResourceServices.Format or to the ATResourceString
 * constructor; the rest are get-only properties. The class holds no fields or shared state, so
 * members can be read in any order, and each read repeats the lookup or allocation.
 */
#region

using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using CALBEREL.Atlas.Resource;
using Telerik.Web.UI;

#endregion

namespace CALBEREL.GUI.Web.ConfigurationBase
{
	/// <summary>
	/// Class providing strongly typed way to access Atlas Resource strings.
	/// </summary>
	public sealed class ResX
	{
		#region Properties

		/// <summary>
		/// Nothing is cached in this class. Each read calls ATResourceServices.GetString again with
		/// the table name and the key, so the caller gets whatever that service returns at the time
		/// of that read. Two reads are not guaranteed to be the same string instance.
		/// </summary>
		public static string Ids_Brand
		{
			// The table name literal is repeated in every member rather than kept in a constant.
			// Moving these texts to another table therefore means changing the literal in every
			// getter and method, including each Obj twin.
			get { return ATResourceServices.GetString("WebConfigurationBase", "ids_Brand"); }
		}

		/// <summary>
		/// This is the Obj twin of Ids_Brand. It returns a newly constructed ATResourceString
		/// holding the same table name and key instead of resolved text. A new object is allocated
		/// on every read, so callers comparing two reads by reference will not see the same
		/// instance.
		/// </summary>
		public static ATResourceString Ids_BrandObj
		{
			get { return new ATResourceString("WebConfigurationBase", "ids_Brand"); }
		}

		public static string Ids_ConnectorServices_DCObjectInfo_Delete_Dependents
		{
			get
			{
				// The key is split onto a second line only for width. The key string must match
				// the one in Ids_ConnectorServices_DCObjectInfo_Delete_DependentsObj character for
				// character; otherwise the string and object members of one entry would point at
				// different texts.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_ConnectorServices_DCObjectInfo_Delete_Dependents");
			}
		}

		public static ATResourceString Ids_ConnectorServices_DCObjectInfo_Delete_DependentsObj
		{
			get
			{
				// The twin of the property above is built from the identical key. A change of the
				// key in one member of the pair has to be made in the other as well, since nothing
				// ties them together except the repeated literal.
				return new ATResourceString("WebConfigurationBase",
					"ids_ConnectorServices_DCObjectInfo_Delete_Dependents");
			}
		}

		public static string Ids_ConnectorServices_DCObjectInfo_Delete_Marked
		{
			// The key is written in full on one line here, with the lower-case ids_ prefix. The
			// member name is the same text with the first letter raised, and that is the only link
			// between name and key.
			get { return ATResourceServices.GetString("WebConfigurationBase", "ids_ConnectorServices_DCObjectInfo_Delete_Marked"); }
		}

		public static ATResourceString Ids_ConnectorServices_DCObjectInfo_Delete_MarkedObj
		{
			// The Obj twin allocates on every read, like the other Obj properties. Code that reads
			// it in a loop creates one ATResourceString per iteration.
			get { return new ATResourceString("WebConfigurationBase", "ids_ConnectorServices_DCObjectInfo_Delete_Marked"); }
		}

		public static string Ids_ConnectorServices_DCObjectInfo_Delete_NextRun
		{
			get
			{
				// This plain lookup behaves like the ones above. The NextRun key differs from the
				// Marked and Dependents keys only in its last segment, so a copied key must have
				// that segment checked.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_ConnectorServices_DCObjectInfo_Delete_NextRun");
			}
		}

		public static ATResourceString Ids_ConnectorServices_DCObjectInfo_Delete_NextRunObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_ConnectorServices_DCObjectInfo_Delete_NextRun");
			}
		}

		/// <summary>
		/// This is the first entry whose text takes a value, so it is a method rather than a
		/// property. With arg0 = 5 it passes the table name, the key and an array of length 1
		/// holding the boxed 5 to ATResourceServices.Format. Because the array is created here, a
		/// null arg0 still arrives as a one-element array containing null, not as a null array.
		/// </summary>
		public static string Ids_ConnectorServices_DCObjectInfo_Delete_Run(object arg0)
		{
			return ATResourceServices.Format("WebConfigurationBase", "ids_ConnectorServices_DCObjectInfo_Delete_Run",
				new object[] { arg0 });
		}

		/// <summary>
		/// No formatting happens in this method. The argument array travels inside the returned
		/// ATResourceString beside the table name and key, and each call builds a fresh array and a
		/// fresh object.
		/// </summary>
		public static ATResourceString Ids_ConnectorServices_DCObjectInfo_Delete_RunObj(object arg0)
		{
			return new ATResourceString("WebConfigurationBase", "ids_ConnectorServices_DCObjectInfo_Delete_Run",
				new object[] { arg0 });
		}

		/// <summary>
		/// This works the same way as Ids_ConnectorServices_DCObjectInfo_Delete_Run: exactly one
		/// value is passed. The class offers no overload for more values, so a text needing a
		/// second placeholder would require a new method with a wider array.
		/// </summary>
		public static string Ids_ConnectorServices_DCObjectInfo_ManagedBy(object arg0)
		{
			return ATResourceServices.Format("WebConfigurationBase", "ids_ConnectorServices_DCObjectInfo_ManagedBy",
				new object[] { arg0 });
		}

		public static ATResourceString Ids_ConnectorServices_DCObjectInfo_ManagedByObj(object arg0)
		{
			// The Obj form of ManagedBy carries arg0 in a single-element array exactly as the
			// string form does. Callers switching between the two forms pass the same argument.
			return new ATResourceString("WebConfigurationBase", "ids_ConnectorServices_DCObjectInfo_ManagedBy",
				new object[] { arg0 });
		}

		public static string Ids_CtrlExtendedSettings_LinkButtonAdd_Text
		{
			// This and the next two keys use the prefix ids_CtrlExtendedSettings, with a trailing
			// s. The entries that follow use ids_CtrlExtendedSetting without it, so keys must be
			// copied exactly rather than inferred from a neighbour.
			get { return ATResourceServices.GetString("WebConfigurationBase", "ids_CtrlExtendedSettings_LinkButtonAdd_Text"); }
		}

		public static ATResourceString Ids_CtrlExtendedSettings_LinkButtonAdd_TextObj
		{
			get { return new ATResourceString("WebConfigurationBase", "ids_CtrlExtendedSettings_LinkButtonAdd_Text"); }
		}

		public static string Ids_CtrlExtendedSettings_LinkButtonModify_Text
		{
			get
			{
				// This is a plain GetString lookup. Modify sits between the Add and Remove link
				// texts, and all three are independent keys with no shared fallback in this class.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlExtendedSettings_LinkButtonModify_Text");
			}
		}

		public static ATResourceString Ids_CtrlExtendedSettings_LinkButtonModify_TextObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlExtendedSettings_LinkButtonModify_Text");
			}
		}

		public static string Ids_CtrlExtendedSettings_LinkButtonRemove_Text
		{
			get
			{
				// The Remove key follows the same plural-prefix spelling as Add and Modify. Any
				// rename of that prefix touches all three string members and their three Obj
				// twins.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlExtendedSettings_LinkButtonRemove_Text");
			}
		}

		public static ATResourceString Ids_CtrlExtendedSettings_LinkButtonRemove_TextObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlExtendedSettings_LinkButtonRemove_Text");
			}
		}

		public static string Ids_CtrlExtendedSetting_CtrlDetailHeader_Description_Add
		{
			get
			{
				// From here the prefix is the singular ids_CtrlExtendedSetting. The header
				// description has separate Add and Modify keys, and the class does not choose
				// between them; the calling control decides which one to read.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlExtendedSetting_CtrlDetailHeader_Description_Add");
			}
		}

		public static ATResourceString Ids_CtrlExtendedSetting_CtrlDetailHeader_Description_AddObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlExtendedSetting_CtrlDetailHeader_Description_Add");
			}
		}

		public static string Ids_CtrlExtendedSetting_CtrlDetailHeader_Description_Modify
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlExtendedSetting_CtrlDetailHeader_Description_Modify");
			}
		}

		public static ATResourceString Ids_CtrlExtendedSetting_CtrlDetailHeader_Description_ModifyObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlExtendedSetting_CtrlDetailHeader_Description_Modify");
			}
		}

		public static string Ids_CtrlExtendedSetting_CtrlDetailHeader_Title_Add
		{
			get
			{
				// The title keys mirror the description keys: one for Add and one for Modify.
				// Keeping the four header entries consistent is a matter of matching the literal
				// keys here.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlExtendedSetting_CtrlDetailHeader_Title_Add");
			}
		}

		public static ATResourceString Ids_CtrlExtendedSetting_CtrlDetailHeader_Title_AddObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlExtendedSetting_CtrlDetailHeader_Title_Add");
			}
		}

		public static string Ids_CtrlExtendedSetting_CtrlDetailHeader_Title_Modify
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlExtendedSetting_CtrlDetailHeader_Title_Modify");
			}
		}

		public static ATResourceString Ids_CtrlExtendedSetting_CtrlDetailHeader_Title_ModifyObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlExtendedSetting_CtrlDetailHeader_Title_Modify");
			}
		}

		public static string Ids_CtrlExtendedSetting_ExtendedSettingAlreadyAssigned(object arg0)
		{
			// This text takes one value. As with the other formatted entries, arg0 is placed in a
			// new one-element array before the call, so the text is formatted with a single
			// argument whatever arg0 holds.
			return ATResourceServices.Format("WebConfigurationBase", "ids_CtrlExtendedSetting_ExtendedSettingAlreadyAssigned",
				new object[] { arg0 });
		}

		public static ATResourceString Ids_CtrlExtendedSetting_ExtendedSettingAlreadyAssignedObj(object arg0)
		{
			// The Obj twin stores the same one-element array. The string and object forms of this
			// entry always differ only in whether Format is called now or the pieces are returned
			// together.
			return new ATResourceString("WebConfigurationBase", "ids_CtrlExtendedSetting_ExtendedSettingAlreadyAssigned",
				new object[] { arg0 });
		}

		public static string Ids_CtrlExtendedSetting_LabelName_Text
		{
			// This is a label lookup with no argument. Name, Samples, Value and LabelValueHint
			// further down are four separate keys of the same control prefix.
			get { return ATResourceServices.GetString("WebConfigurationBase", "ids_CtrlExtendedSetting_LabelName_Text"); }
		}

		public static ATResourceString Ids_CtrlExtendedSetting_LabelName_TextObj
		{
			get { return new ATResourceString("WebConfigurationBase", "ids_CtrlExtendedSetting_LabelName_Text"); }
		}

		public static string Ids_CtrlExtendedSetting_LabelSamples_Text
		{
			get { return ATResourceServices.GetString("WebConfigurationBase", "ids_CtrlExtendedSetting_LabelSamples_Text"); }
		}

		public static ATResourceString Ids_CtrlExtendedSetting_LabelSamples_TextObj
		{
			get { return new ATResourceString("WebConfigurationBase", "ids_CtrlExtendedSetting_LabelSamples_Text"); }
		}

		public static string Ids_CtrlExtendedSetting_LabelValue_Text
		{
			// The value label has its own key. The hint shown near it is the separate entry
			// ids_CtrlExtendedSetting_LabelValueHint_Text at the end of the class, not a suffix of
			// this one.
			get { return ATResourceServices.GetString("WebConfigurationBase", "ids_CtrlExtendedSetting_LabelValue_Text"); }
		}

		public static ATResourceString Ids_CtrlExtendedSetting_LabelValue_TextObj
		{
			get { return new ATResourceString("WebConfigurationBase", "ids_CtrlExtendedSetting_LabelValue_Text"); }
		}

		public static string Ids_CtrlExtendedSetting_LinkButtonSetDefault_Text
		{
			get
			{
				// This is the text for the set-default link. Like every property here it only
				// reads; nothing in the class writes back to the resource table.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlExtendedSetting_LinkButtonSetDefault_Text");
			}
		}

		public static ATResourceString Ids_CtrlExtendedSetting_LinkButtonSetDefault_TextObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlExtendedSetting_LinkButtonSetDefault_Text");
			}
		}

		public static string Ids_CtrlExtendedSetting_PushButtonBarButtonApply_Text
		{
			get
			{
				// The Apply and Cancel button texts are separate keys under the PushButtonBar
				// naming. Each read performs a fresh GetString call.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlExtendedSetting_PushButtonBarButtonApply_Text");
			}
		}

		public static ATResourceString Ids_CtrlExtendedSetting_PushButtonBarButtonApply_TextObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlExtendedSetting_PushButtonBarButtonApply_Text");
			}
		}

		public static string Ids_CtrlExtendedSetting_PushButtonBarButtonCancel_Text
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlExtendedSetting_PushButtonBarButtonCancel_Text");
			}
		}

		public static ATResourceString Ids_CtrlExtendedSetting_PushButtonBarButtonCancel_TextObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlExtendedSetting_PushButtonBarButtonCancel_Text");
			}
		}

		public static string Ids_CtrlTemplateFunction_BranchInactive
		{
			// Each suffixed key in this group (_SubAdmin, _Default, _Info) is a separate resource
			// entry, not a variant derived from the base key. Choosing between base and suffixed
			// text is left entirely to the caller.
			get { return ATResourceServices.GetString("WebConfigurationBase", "ids_CtrlTemplateFunction_BranchInactive"); }
		}

		public static ATResourceString Ids_CtrlTemplateFunction_BranchInactiveObj
		{
			get { return new ATResourceString("WebConfigurationBase", "ids_CtrlTemplateFunction_BranchInactive"); }
		}

		public static string Ids_CtrlTemplateFunction_BranchInactive_SubAdmin
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_BranchInactive_SubAdmin");
			}
		}

		public static ATResourceString Ids_CtrlTemplateFunction_BranchInactive_SubAdminObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_BranchInactive_SubAdmin");
			}
		}

		public static string Ids_CtrlTemplateFunction_ConfigGroupInactive
		{
			get
			{
				// The ConfigGroup keys come in Inactive, Individual and Inherit families, each
				// with a _Default sibling and Inherit also with _Info. Each is looked up
				// independently by its literal key.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_ConfigGroupInactive");
			}
		}

		public static ATResourceString Ids_CtrlTemplateFunction_ConfigGroupInactiveObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_ConfigGroupInactive");
			}
		}

		public static string Ids_CtrlTemplateFunction_ConfigGroupInactive_Default
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_ConfigGroupInactive_Default");
			}
		}

		public static ATResourceString Ids_CtrlTemplateFunction_ConfigGroupInactive_DefaultObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_ConfigGroupInactive_Default");
			}
		}

		public static string Ids_CtrlTemplateFunction_ConfigGroupIndividual
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_ConfigGroupIndividual");
			}
		}

		public static ATResourceString Ids_CtrlTemplateFunction_ConfigGroupIndividualObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_ConfigGroupIndividual");
			}
		}

		public static string Ids_CtrlTemplateFunction_ConfigGroupIndividual_Default
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_ConfigGroupIndividual_Default");
			}
		}

		public static ATResourceString Ids_CtrlTemplateFunction_ConfigGroupIndividual_DefaultObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_ConfigGroupIndividual_Default");
			}
		}

		public static string Ids_CtrlTemplateFunction_ConfigGroupInherit
		{
			get
			{
				// Inherit is the only family here with a third key, _Info. A caller that wants the
				// extra text must read that property explicitly.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_ConfigGroupInherit");
			}
		}

		public static ATResourceString Ids_CtrlTemplateFunction_ConfigGroupInheritObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_ConfigGroupInherit");
			}
		}

		public static string Ids_CtrlTemplateFunction_ConfigGroupInherit_Default
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_ConfigGroupInherit_Default");
			}
		}

		public static ATResourceString Ids_CtrlTemplateFunction_ConfigGroupInherit_DefaultObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_ConfigGroupInherit_Default");
			}
		}

		public static string Ids_CtrlTemplateFunction_ConfigGroupInherit_Info
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_ConfigGroupInherit_Info");
			}
		}

		public static ATResourceString Ids_CtrlTemplateFunction_ConfigGroupInherit_InfoObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateFunction_ConfigGroupInherit_Info");
			}
		}

		public static string Ids_CtrlTemplateIntegration_LiteralIntegrationCommanderGroupware_Fax
		{
			get
			{
				// The integration literals form three families, CommanderGroupware, Commander and
				// Groupware, each with Fax, SMS and Voicemail keys. The key text is the only
				// difference between them, so the family and channel segments must match the
				// intended combination exactly.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationCommanderGroupware_Fax");
			}
		}

		public static ATResourceString Ids_CtrlTemplateIntegration_LiteralIntegrationCommanderGroupware_FaxObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationCommanderGroupware_Fax");
			}
		}

		public static string Ids_CtrlTemplateIntegration_LiteralIntegrationCommanderGroupware_SMS
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationCommanderGroupware_SMS");
			}
		}

		public static ATResourceString Ids_CtrlTemplateIntegration_LiteralIntegrationCommanderGroupware_SMSObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationCommanderGroupware_SMS");
			}
		}

		public static string Ids_CtrlTemplateIntegration_LiteralIntegrationCommanderGroupware_Voicemail
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationCommanderGroupware_Voicemail");
			}
		}

		public static ATResourceString Ids_CtrlTemplateIntegration_LiteralIntegrationCommanderGroupware_VoicemailObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationCommanderGroupware_Voicemail");
			}
		}

		public static string Ids_CtrlTemplateIntegration_LiteralIntegrationCommander_Fax
		{
			get
			{
				// The Commander family omits the Groupware segment of the key. Picking this member
				// instead of the CommanderGroupware one reads a different resource entry even
				// though the names share a long prefix.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationCommander_Fax");
			}
		}

		public static ATResourceString Ids_CtrlTemplateIntegration_LiteralIntegrationCommander_FaxObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationCommander_Fax");
			}
		}

		public static string Ids_CtrlTemplateIntegration_LiteralIntegrationCommander_SMS
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationCommander_SMS");
			}
		}

		public static ATResourceString Ids_CtrlTemplateIntegration_LiteralIntegrationCommander_SMSObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationCommander_SMS");
			}
		}

		public static string Ids_CtrlTemplateIntegration_LiteralIntegrationCommander_Voicemail
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationCommander_Voicemail");
			}
		}

		public static ATResourceString Ids_CtrlTemplateIntegration_LiteralIntegrationCommander_VoicemailObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationCommander_Voicemail");
			}
		}

		public static string Ids_CtrlTemplateIntegration_LiteralIntegrationGroupware_Fax
		{
			get
			{
				// The Groupware-only family completes the three-by-three set of literal texts.
				// These members resolve one key each and combine nothing.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationGroupware_Fax");
			}
		}

		public static ATResourceString Ids_CtrlTemplateIntegration_LiteralIntegrationGroupware_FaxObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationGroupware_Fax");
			}
		}

		public static string Ids_CtrlTemplateIntegration_LiteralIntegrationGroupware_SMS
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationGroupware_SMS");
			}
		}

		public static ATResourceString Ids_CtrlTemplateIntegration_LiteralIntegrationGroupware_SMSObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationGroupware_SMS");
			}
		}

		public static string Ids_CtrlTemplateIntegration_LiteralIntegrationGroupware_Voicemail
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationGroupware_Voicemail");
			}
		}

		public static ATResourceString Ids_CtrlTemplateIntegration_LiteralIntegrationGroupware_VoicemailObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_LiteralIntegrationGroupware_Voicemail");
			}
		}

		public static string Ids_CtrlTemplateIntegration_RadioButtonIntegrationCommanderGroupware_Text
		{
			get
			{
				// The radio button texts use RadioButton in the key where the literals above use
				// Literal, with the same three families. Each family has a single _Text key rather
				// than per-channel entries.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_RadioButtonIntegrationCommanderGroupware_Text");
			}
		}

		public static ATResourceString Ids_CtrlTemplateIntegration_RadioButtonIntegrationCommanderGroupware_TextObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_RadioButtonIntegrationCommanderGroupware_Text");
			}
		}

		public static string Ids_CtrlTemplateIntegration_RadioButtonIntegrationCommander_Text
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_RadioButtonIntegrationCommander_Text");
			}
		}

		public static ATResourceString Ids_CtrlTemplateIntegration_RadioButtonIntegrationCommander_TextObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_RadioButtonIntegrationCommander_Text");
			}
		}

		public static string Ids_CtrlTemplateIntegration_RadioButtonIntegrationGroupware_Text
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_RadioButtonIntegrationGroupware_Text");
			}
		}

		public static ATResourceString Ids_CtrlTemplateIntegration_RadioButtonIntegrationGroupware_TextObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_CtrlTemplateIntegration_RadioButtonIntegrationGroupware_Text");
			}
		}

		public static string Ids_Feature_License(object arg0)
		{
			// Ids_Feature_License and Ids_Feature_Licenses are separate keys that both take one
			// value. The class does not pick between them based on arg0, so the caller must choose
			// the right one.
			return ATResourceServices.Format("WebConfigurationBase", "ids_Feature_License", new object[] { arg0 });
		}

		public static ATResourceString Ids_Feature_LicenseObj(object arg0)
		{
			return new ATResourceString("WebConfigurationBase", "ids_Feature_License", new object[] { arg0 });
		}

		public static string Ids_Feature_Licenses(object arg0)
		{
			// The plural key is formatted the same way: with arg0 = 3 Format receives a
			// one-element array holding the boxed 3 under the key ids_Feature_Licenses.
			return ATResourceServices.Format("WebConfigurationBase", "ids_Feature_Licenses", new object[] { arg0 });
		}

		public static ATResourceString Ids_Feature_LicensesObj(object arg0)
		{
			return new ATResourceString("WebConfigurationBase", "ids_Feature_Licenses", new object[] { arg0 });
		}

		public static string Ids_CtrlExtendedSetting_NameMissing
		{
			// This is a plain lookup for the missing-name text of the singular CtrlExtendedSetting
			// prefix. It sits apart from the other entries of that prefix but is otherwise
			// independent of them.
			get { return ATResourceServices.GetString("WebConfigurationBase", "ids_CtrlExtendedSetting_NameMissing"); }
		}

		public static ATResourceString Ids_CtrlExtendedSetting_NameMissingObj
		{
			get { return new ATResourceString("WebConfigurationBase", "ids_CtrlExtendedSetting_NameMissing"); }
		}

		public static string Ids_ColumnBuilderUserGroupSelectionDialog_UserAccountLocked
		{
			get
			{
				// The user and group selection dialog keys share the prefix
				// ids_ColumnBuilderUserGroupSelectionDialog. This one and the three column headers
				// below are distinct entries read by exact key.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_ColumnBuilderUserGroupSelectionDialog_UserAccountLocked");
			}
		}

		public static ATResourceString Ids_ColumnBuilderUserGroupSelectionDialog_UserAccountLockedObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_ColumnBuilderUserGroupSelectionDialog_UserAccountLocked");
			}
		}

		public static string Ids_ColumnBuilderUserGroupSelectionDialog_ColumnConfigGroup
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_ColumnBuilderUserGroupSelectionDialog_ColumnConfigGroup");
			}
		}

		public static ATResourceString Ids_ColumnBuilderUserGroupSelectionDialog_ColumnConfigGroupObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_ColumnBuilderUserGroupSelectionDialog_ColumnConfigGroup");
			}
		}

		public static string Ids_ColumnBuilderUserGroupSelectionDialog_ColumnDepartment
		{
			get
			{
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_ColumnBuilderUserGroupSelectionDialog_ColumnDepartment");
			}
		}

		public static ATResourceString Ids_ColumnBuilderUserGroupSelectionDialog_ColumnDepartmentObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_ColumnBuilderUserGroupSelectionDialog_ColumnDepartment");
			}
		}

		public static string Ids_ColumnBuilderUserGroupSelectionDialog_ColumnName
		{
			get
			{
				// This column header follows the same GetString pattern. Column headers with no
				// argument are properties, so they can be bound wherever a string property is
				// accepted.
				return ATResourceServices.GetString("WebConfigurationBase",
					"ids_ColumnBuilderUserGroupSelectionDialog_ColumnName");
			}
		}

		public static ATResourceString Ids_ColumnBuilderUserGroupSelectionDialog_ColumnNameObj
		{
			get
			{
				return new ATResourceString("WebConfigurationBase",
					"ids_ColumnBuilderUserGroupSelectionDialog_ColumnName");
			}
		}

		public static string Ids_WebMeetingInfo
		{
			// Ids_WebMeetingInfo takes no argument, while Info1 to Info3 each take one. These are
			// four distinct keys, and the numbered methods are not overloads of this property.
			get { return ATResourceServices.GetString("WebConfigurationBase", "ids_WebMeetingInfo"); }
		}

		public static ATResourceString Ids_WebMeetingInfoObj
		{
			get { return new ATResourceString("WebConfigurationBase", "ids_WebMeetingInfo"); }
		}

		public static string Ids_WebMeetingInfo1(object arg0)
		{
			// With arg0 = "x" the key ids_WebMeetingInfo1 is formatted with a one-element array
			// holding "x". Info2 and Info3 behave identically with their own keys.
			return ATResourceServices.Format("WebConfigurationBase", "ids_WebMeetingInfo1", new object[] { arg0 });
		}

		public static ATResourceString Ids_WebMeetingInfo1Obj(object arg0)
		{
			return new ATResourceString("WebConfigurationBase", "ids_WebMeetingInfo1", new object[] { arg0 });
		}

		public static string Ids_WebMeetingInfo2(object arg0)
		{
			return ATResourceServices.Format("WebConfigurationBase", "ids_WebMeetingInfo2", new object[] { arg0 });
		}

		public static ATResourceString Ids_WebMeetingInfo2Obj(object arg0)
		{
			return new ATResourceString("WebConfigurationBase", "ids_WebMeetingInfo2", new object[] { arg0 });
		}

		public static string Ids_WebMeetingInfo3(object arg0)
		{
			return ATResourceServices.Format("WebConfigurationBase", "ids_WebMeetingInfo3", new object[] { arg0 });
		}

		public static ATResourceString Ids_WebMeetingInfo3Obj(object arg0)
		{
			return new ATResourceString("WebConfigurationBase", "ids_WebMeetingInfo3", new object[] { arg0 });
		}

		public static string Ids_WebMeetingInfoLink1
		{
			// The Link1 to Link3 keys are properties without arguments, separate from the Info1 to
			// Info3 methods above. Matching a link to its info text is up to the caller, since
			// nothing here pairs them.
			get { return ATResourceServices.GetString("WebConfigurationBase", "ids_WebMeetingInfoLink1"); }
		}

		public static ATResourceString Ids_WebMeetingInfoLink1Obj
		{
			get { return new ATResourceString("WebConfigurationBase", "ids_WebMeetingInfoLink1"); }
		}

		public static string Ids_WebMeetingInfoLink2
		{
			get { return ATResourceServices.GetString("WebConfigurationBase", "ids_WebMeetingInfoLink2"); }
		}

		public static ATResourceString Ids_WebMeetingInfoLink2Obj
		{
			get { return new ATResourceString("WebConfigurationBase", "ids_WebMeetingInfoLink2"); }
		}

		public static string Ids_WebMeetingInfoLink3
		{
			get { return ATResourceServices.GetString("WebConfigurationBase", "ids_WebMeetingInfoLink3"); }
		}

		public static ATResourceString Ids_WebMeetingInfoLink3Obj
		{
			get { return new ATResourceString("WebConfigurationBase", "ids_WebMeetingInfoLink3"); }
		}

        public static string Ids_NetworkNavigation
        {
            // This is a plain lookup. Its Obj twin below builds a new ATResourceString from the
            // same table name and key.
            get { return ATResourceServices.GetString("WebConfigurationBase", "ids_NetworkNavigation"); }
        }

        public static ATResourceString Ids_NetworkNavigationObj
        {
            get { return new ATResourceString("WebConfigurationBase", "ids_NetworkNavigation"); }
        }

		public static string Ids_CtrlExtendedSetting_LabelValueHint_Text
		{
			// This is the last pair in the class, and like every other entry it only reads.
			// Changing the wording means changing the resource entry under this key, not this
			// code.
			get { return ATResourceServices.GetString("WebConfigurationBase", "ids_CtrlExtendedSetting_LabelValueHint_Text"); }
		}

		public static ATResourceString Ids_CtrlExtendedSetting_LabelValueHint_TextObj
		{
			get { return new ATResourceString("WebConfigurationBase", "ids_CtrlExtendedSetting_LabelValueHint_Text"); }
		}
		#endregion
	}
}
