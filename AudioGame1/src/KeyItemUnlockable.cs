/*
 * Maps one row of the KeyItemUnlockables table to an object that LINQ to SQL can read and track.
 * Each setter compares the new value with the stored one and, only when they differ, raises
 * PropertyChanging before the field is written and PropertyChanged with the property's name after.
 * A DataContext tracking the object learns of the edit that way and can mark the row for update on
 * SubmitChanges.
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
	/// A key item the player can unlock, such as the Goblin Card. Id is the number that the code asks
	/// for and that the unlocked list stores.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="KeyItemUnlockables")]
	public class KeyItemUnlockable : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One shared args object serves every changing notification, so no allocation happens per
		/// set, and the event does not say which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Name;
		
		private string _Description;
		
		public KeyItemUnlockable() {
		}
		
		/// <summary>
		/// Id is the key, so LINQ to SQL will not accept a new value on a tracked row; a different
		/// id means a different row.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", Name="name", DbType="NVarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", Name="description", DbType="NVarChar(1000)")]
		public string Description {
			get {
				return this._Description;
			}
			set {
				if ((this._Description != value)) {
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			// With no subscriber the event is null and the call is skipped.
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
