/*
 * Maps each row of the LastestNews table, which holds only a text column, to an object. Setting
 * Text raises PropertyChanging before and PropertyChanged after the write, and only when the new
 * text differs.
 */
namespace AudioGame1 {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	/// <summary>
	/// The news text spoken from the main menu. The table has no key, so LINQ to SQL only reads it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="LastestNews")]
	public class LastestNew : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Text;
		
		public LastestNew() {
		}
		
		/// <summary>
		/// Text may be null, since the column allows it, and holds up to 4000 characters, the
		/// largest fixed NVarChar size.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Text", Name="text", DbType="NVarChar(4000)")]
		public string Text {
			get {
				return this._Text;
			}
			set {
				if ((this._Text != value)) {
					this.SendPropertyChanging();
					this._Text = value;
					this.SendPropertyChanged("Text");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			// Without subscribers the event is null and the call is skipped.
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
