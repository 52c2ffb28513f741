/*
 * Settings objects keep their values in a StateBag and report changes to an owner. A settings
 * object can also be an owner, so a change in a nested object re-enters its parent's OnChanged and
 * climbs to the top owner. Changes made between BeginUpdate and EndUpdate only set a flag, and the
 * outermost EndUpdate sends one report. View state is saved and loaded as one array slot per
 * GetStateManagedObjects entry.
 */
namespace DevExpress.Web.ASPxClasses {
	using System.ComponentModel;
	using System.Web.UI;

	public interface IPropertiesOwner {
		void Changed(PropertiesBase properties);
	}
	public abstract class PropertiesBase : IPropertiesOwner, IStateManager {
		IPropertiesOwner owner;
		StateBag viewState = new StateBag();
		int updateCount;
		bool changed;
		protected PropertiesBase(IPropertiesOwner owner) {
			this.owner = owner;
		}
		protected StateBag ViewState {
			get { return viewState; }
		}
		protected bool GetBoolProperty(string name, bool defaultValue) {
			object value = ViewState[name];
			return value == null ? defaultValue : (bool)value;
		}
		/// <summary>
		/// Storing the default removes the key, so the getter falls back to the default and saved
		/// state holds nothing; the change is reported even if the value was already equal.
		/// </summary>
		protected void SetBoolProperty(string name, bool defaultValue, bool value) {
			if(value == defaultValue)
				ViewState.Remove(name);
			else
				ViewState[name] = value;
			OnChanged();
		}
		void OnChanged() {
			if(updateCount > 0)
				changed = true;
			else if(owner != null)
				owner.Changed(this);
		}
		/// <summary>
		/// This lets a nested settings object take this object as its owner, so the nested object's
		/// changes are reported through this object's own batching and owner.
		/// </summary>
		void IPropertiesOwner.Changed(PropertiesBase properties) {
			OnChanged();
		}
		public void BeginUpdate() {
			updateCount++;
		}
		public void EndUpdate() {
			// Nested brackets only count: after Begin, Begin, set, End the count is 1 and nothing
			// is sent; the second End reaches 0 and sends one report.
			if(--updateCount == 0 && changed) {
				changed = false;
				OnChanged();
			}
		}
		public virtual void Assign(PropertiesBase source) {
		}
		/// <summary>
		/// Load reads the saved array by index, so overrides must return the same objects in the
		/// same order at save and at load.
		/// </summary>
		protected virtual IStateManager[] GetStateManagedObjects() {
			return new IStateManager[] { ViewState };
		}
		bool IStateManager.IsTrackingViewState {
			get { return ((IStateManager)ViewState).IsTrackingViewState; }
		}
		void IStateManager.TrackViewState() {
			foreach(IStateManager item in GetStateManagedObjects())
				item.TrackViewState();
		}
		object IStateManager.SaveViewState() {
			IStateManager[] items = GetStateManagedObjects();
			object[] state = new object[items.Length];
			for(int i = 0; i < items.Length; i++)
				state[i] = items[i].SaveViewState();
			return state;
		}
		void IStateManager.LoadViewState(object state) {
			IStateManager[] items = GetStateManagedObjects();
			for(int i = 0; i < items.Length; i++)
				items[i].LoadViewState(((object[])state)[i]);
		}
	}
	public class DevExpressWebLocalizedDescriptionAttribute : DescriptionAttribute {
		public DevExpressWebLocalizedDescriptionAttribute(string name)
			: base(name) {
		}
	}
}
