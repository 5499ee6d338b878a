namespace AudioGame1 {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	/// <summary>
	/// An animal whose name ItemMaker puts before a leather or hide material. Only rows with Animal
	/// set are drawn, and only when the item's rarity roll is at or above Rarity.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="LeatherAndHides")]
	public class LeatherAndHide : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Name;
		
		/// <summary>
		/// ItemMaker casts this to bool, so a null here throws; every row needs a value.
		/// </summary>
		private System.Nullable<bool> _Animal;
		
		private System.Nullable<double> _Rarity;
		
		public LeatherAndHide() {
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", Name="name", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true)]
		public string Name {
			get {
				return this._Name;
			}
			set {
				if ((this._Name != value)) {
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Animal", Name="animal", DbType="Bit")]
		public System.Nullable<bool> Animal {
			get {
				return this._Animal;
			}
			set {
				if ((this._Animal != value)) {
					this.SendPropertyChanging();
					this._Animal = value;
					this.SendPropertyChanged("Animal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rarity", Name="rarity", DbType="Float")]
		public System.Nullable<double> Rarity {
			get {
				return this._Rarity;
			}
			set {
				if ((this._Rarity != value)) {
					this.SendPropertyChanging();
					this._Rarity = value;
					this.SendPropertyChanged("Rarity");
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
