/*
 * Maps one row of the LocalUsers table to a LINQ to SQL entity. Its setters raise PropertyChanging
 * before and PropertyChanged after any real change, letting a tracking DataContext record which
 * columns to write. Because Id is generated by the database, a new object needs no Id set before
 * it is inserted.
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
	/// The account this machine is registered to, written by formLogin after the full version is
	/// enabled and read by the marketplace for the user id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="LocalUsers")]
	public class LocalUser : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<int> _User_id;
		
		private string _System_key;
		
		public LocalUser() {
		}
		
		/// <summary>
		/// The database assigns this identity on insert, and AutoSync.OnInsert copies it back after
		/// SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", Name="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		/// <summary>
		/// User_id is nullable, so a row may exist without a user id; readers must handle null
		/// before using it as a number.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_User_id", Name="user_id", DbType="Int")]
		public System.Nullable<int> User_id {
			get {
				return this._User_id;
			}
			set {
				// The lifted != treats two nulls as equal and a null against a number as
				// different, so clearing the id raises events once, and clearing it again raises
				// none.
				if ((this._User_id != value)) {
					this.SendPropertyChanging();
					this._User_id = value;
					this.SendPropertyChanged("User_id");
				}
			}
		}
		
		/// <summary>
		/// Up to 100 characters; longer text is rejected by the database when changes are
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_System_key", Name="system_key", DbType="NVarChar(100)")]
		public string System_key {
			get {
				return this._System_key;
			}
			set {
				if ((this._System_key != value)) {
					this.SendPropertyChanging();
					this._System_key = value;
					this.SendPropertyChanged("System_key");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			// Skipped when nothing has subscribed, as for an object not yet attached to a
			// DataContext.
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
