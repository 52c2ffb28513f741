/*
 * ASPxEdit owns the edit properties and clears ChildControlsCreated whenever they report a change.
 * EditPropertiesBase creates its EditorStyles with itself as owner, so style flag changes bubble
 * through it. Caption settings and client-side events are built lazily by abstract factories and
 * then cached. PrepareEditValue sends only non-null values to an overridable hook.
 * ValidationSettings keeps the inplace flag in a field and the editing row index in view state.
 */
namespace DevExpress.Web.ASPxEditors {
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxClasses;

	public enum EditorInplaceMode { StandAlone, Inplace }
	public class ASPxEdit : WebControl, IPropertiesOwner {
		EditorInplaceMode inplaceMode;
		public EditorInplaceMode InplaceMode {
			get { return inplaceMode; }
			set { inplaceMode = value; }
		}
		void IPropertiesOwner.Changed(PropertiesBase properties) {
			// In WebControl this makes the child controls be built again the next time they are
			// ensured, so they pick up the new settings.
			ChildControlsCreated = false;
		}
	}
	public abstract class EditPropertiesBase : PropertiesBase {
		EditorStyles styles;
		EditorCaptionSettingsBase captionSettings;
		EditClientSideEventsBase clientSideEvents;
		protected EditPropertiesBase(IPropertiesOwner owner)
			: base(owner) {
			styles = new EditorStyles(this);
		}
		protected internal EditorStyles Styles {
			get { return styles; }
		}
		protected EditorCaptionSettingsBase CaptionSettingsInternal {
			// The factory runs on first access only; every later read returns the same instance.
			get { return captionSettings ?? (captionSettings = CreateCaptionSettings()); }
		}
		public EditClientSideEventsBase ClientSideEventsInternal {
			get { return clientSideEvents ?? (clientSideEvents = CreateClientSideEvents()); }
		}
		internal abstract int EditingRowVisibleIndex { get; set; }
		protected abstract EditorCaptionSettingsBase CreateCaptionSettings();
		protected abstract EditClientSideEventsBase CreateClientSideEvents();
		/// <summary>
		/// Overrides see only non-null values and may replace the value through the ref parameter.
		/// </summary>
		protected virtual void PrepareNotNullEditValue(ref object editValue) {
		}
		public void PrepareEditValue(ref object editValue) {
			if(editValue != null)
				PrepareNotNullEditValue(ref editValue);
		}
	}
	public class EditorStyles : PropertiesBase {
		/// <summary>
		/// These are plain Style objects, not PropertiesBase, so changes to them call no OnChanged
		/// and are not part of this object's saved view state.
		/// </summary>
		ReadOnlyStyle readOnly = new ReadOnlyStyle();
		EditorDecorationStyle focused = new EditorDecorationStyle();
		EditorDecorationStyle invalid = new EditorDecorationStyle();
		public EditorStyles(IPropertiesOwner owner)
			: base(owner) {
		}
		public ReadOnlyStyle ReadOnly {
			get { return readOnly; }
		}
		public EditorDecorationStyle Focused {
			get { return focused; }
		}
		public EditorDecorationStyle Invalid {
			get { return invalid; }
		}
		/// <summary>
		/// The default is true, so setting true removes the key from view state.
		/// </summary>
		public bool EnableFocusedStyle {
			get { return GetBoolProperty("EnableFocusedStyle", true); }
			set { SetBoolProperty("EnableFocusedStyle", true, value); }
		}
	}
	public class EditorDecorationStyle : Style {
	}
	public class ReadOnlyStyle : EditorDecorationStyle {
	}
	public abstract class EditorCaptionSettingsBase : PropertiesBase {
		protected EditorCaptionSettingsBase(IPropertiesOwner owner)
			: base(owner) {
		}
	}
	public class EditorCaptionSettings : EditorCaptionSettingsBase {
		public EditorCaptionSettings(IPropertiesOwner owner)
			: base(owner) {
		}
	}
	public abstract class EditClientSideEventsBase : PropertiesBase {
		protected EditClientSideEventsBase(IPropertiesOwner owner)
			: base(owner) {
		}
	}
	public class EditClientSideEvents : EditClientSideEventsBase {
		public EditClientSideEvents(IPropertiesOwner owner)
			: base(owner) {
		}
	}
	public class ValidationSettings : PropertiesBase {
		bool isInplace;
		/// <summary>
		/// The constructor is private, so instances are made only through CreateValidationSettings.
		/// </summary>
		ValidationSettings(IPropertiesOwner owner, bool isInplace)
			: base(owner) {
			this.isInplace = isInplace;
		}
		public static ValidationSettings CreateValidationSettings(IPropertiesOwner owner, bool isInplace) {
			return new ValidationSettings(owner, isInplace);
		}
		internal bool IsInplace {
			get { return isInplace; }
		}
		internal int EditingRowVisibleIndex {
			get {
				object value = ViewState["EditingRowVisibleIndex"];
				// Returns -1 when the value was never set. The setter writes directly to ViewState
				// and reports no change.
				return value == null ? -1 : (int)value;
			}
			set { ViewState["EditingRowVisibleIndex"] = value; }
		}
		/// <summary>
		/// Only the row index is copied, and only from another ValidationSettings. Any other source
		/// leaves it unchanged, and isInplace is never copied.
		/// </summary>
		public override void Assign(PropertiesBase source) {
			base.Assign(source);
			ValidationSettings settings = source as ValidationSettings;
			if(settings != null)
				EditingRowVisibleIndex = settings.EditingRowVisibleIndex;
		}
	}
}
