namespace AudioGame1 {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	/// <summary>
	/// One row per stored status flag, keyed on Id. SaveGameData reads and clears row 1, which says
	/// whether a hard-mode autosave may still be loaded.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="EntombedStatus")]
	public class EntombedStatus : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		/// <summary>
		/// Nullable, so a row with no value stored reads as null; SaveGameData counts null as false.
		/// </summary>
		private System.Nullable<bool> _Value;
		
		public EntombedStatus() {
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", Name="id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Id {
			get {
				return this._Id;
			}
			set {
				if ((this._Id != value)) {
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", Name="value", DbType="Bit")]
		public System.Nullable<bool> Value {
			get {
				return this._Value;
			}
			set {
				if ((this._Value != value)) {
					this.SendPropertyChanging();
					this._Value = value;
					this.SendPropertyChanged("Value");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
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
