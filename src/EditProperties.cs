/*
 * Abstract base for editor property sets that adds validation settings, an empty-string-to-null
 * switch and read-only, focused and invalid styles on top of EditPropertiesBase. The constructor
 * decides from the owner's InplaceMode whether validation settings are created for inplace use, so
 * the owner must be known at construction. Style properties forward to the shared Styles object.
 * Validation settings are added to the base view-state objects so their state is tracked with the
 * rest.
 */
namespace DevExpress.Web.ASPxEditors {
	using System;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxClasses;
	using DevExpress.Web.Design;
	using DevExpress.Web.ASPxClasses.Internal;

	public abstract class EditProperties : EditPropertiesBase {
		/// <summary>
		/// Created once in the constructor and never replaced; Assign copies values into it rather
		/// than swapping the instance.
		/// </summary>
		ValidationSettings validationSettings;
		public EditProperties()
			: this(null) {
		}
		public EditProperties(IPropertiesOwner owner)
			: base(owner) {
			// An owner that is not an ASPxEdit, including the null passed by the parameterless
			// constructor, gets stand-alone validation settings.
			bool isInplace = false;
			ASPxEdit editOwner = owner as ASPxEdit;
			if(editOwner != null) {
				isInplace = editOwner.InplaceMode != EditorInplaceMode.StandAlone;
			}
			validationSettings = ValidationSettings.CreateValidationSettings(owner, isInplace);
		}
		[
		DevExpressWebLocalizedDescription("EditPropertiesConvertEmptyStringToNull"),
		AutoFormatDisable(),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool ConvertEmptyStringToNull {
			get { return GetBoolProperty("ConvertEmptyStringToNull", true); }
			set { SetBoolProperty("ConvertEmptyStringToNull", true, value); }
		}
		[
		AutoFormatEnable(),
		Category("Styles"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DevExpressWebLocalizedDescription("EditPropertiesReadOnlyStyle"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public ReadOnlyStyle ReadOnlyStyle {
			get { return Styles.ReadOnly; }
		}
		[
		AutoFormatEnable(),
		Category("Styles"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DevExpressWebLocalizedDescription("EditPropertiesFocusedStyle"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public virtual EditorDecorationStyle FocusedStyle {
			get { return Styles.Focused; }
		}
		[
		AutoFormatEnable(),
		Category("Styles"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DevExpressWebLocalizedDescription("EditPropertiesInvalidStyle"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public EditorDecorationStyle InvalidStyle {
			get { return Styles.Invalid; }
		}
		[
		AutoFormatDisable(),
		Category("Behavior"),
		DefaultValue(true),
		DevExpressWebLocalizedDescription("EditPropertiesEnableFocusedStyle"),
		NotifyParentProperty(true),
		]
		public virtual bool EnableFocusedStyle {
			get { return Styles.EnableFocusedStyle; }
			set { Styles.EnableFocusedStyle = value; }
		}
		[
		AutoFormatEnable(),
		Category("Validation"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DevExpressWebLocalizedDescription("EditPropertiesValidationSettings"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public ValidationSettings ValidationSettings {
			get { return validationSettings; }
		}
		[
		AutoFormatEnable(),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		]
		protected internal EditorCaptionSettings CaptionSettings {
			// CreateCaptionSettings below supplies an EditorCaptionSettings, so this cast yields
			// that instance.
			get { return CaptionSettingsInternal as EditorCaptionSettings; }
		}
		/// <summary>
		/// The editing row index is stored on the validation settings, so reads and writes go
		/// through that object.
		/// </summary>
		internal override int EditingRowVisibleIndex {
			get { return ValidationSettings.EditingRowVisibleIndex; }
			set { ValidationSettings.EditingRowVisibleIndex = value; }
		}
		public override void Assign(PropertiesBase source) {
			// The try/finally pairs EndUpdate with this BeginUpdate even when a nested Assign
			// throws.
			BeginUpdate();
			try {
				base.Assign(source);
				EditProperties editSource = source as EditProperties;
				// A source that is some other PropertiesBase copies only base members, leaving
				// validation settings and the conversion flag unchanged.
				if(editSource != null) {
					ValidationSettings.Assign(editSource.ValidationSettings);
					ConvertEmptyStringToNull = editSource.ConvertEmptyStringToNull;
				}
			}
			finally {
				EndUpdate();
			}
		}
		protected override void PrepareNotNullEditValue(ref object editValue) {
			// Only an exact empty string is converted: with the flag on, "" becomes null, while "
			// " and non-string values pass through unchanged.
			if(ConvertEmptyStringToNull && editValue is string && (string)editValue == String.Empty)
				editValue = null;
		}
		protected override EditorCaptionSettingsBase CreateCaptionSettings() {
			return new EditorCaptionSettings(this);
		}
		protected override EditClientSideEventsBase CreateClientSideEvents() {
			return new EditClientSideEvents(this);
		}
		protected override IStateManager[] GetStateManagedObjects() {
			// Appending ValidationSettings to the base array saves and restores its view state
			// together with the base objects.
			return ViewStateUtils.GetMergedStateManagedObjects(base.GetStateManagedObjects(), new IStateManager[] { ValidationSettings });
		}
	}
}
