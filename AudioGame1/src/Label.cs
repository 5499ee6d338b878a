/*
 * Maps one row of the Labels table, keyed by the pair of Name and Lable_type, to an object LINQ to
 * SQL can read and track. Its setters raise PropertyChanging before and PropertyChanged after a
 * real change, and nothing when the value is equal.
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
	/// A word that fills a |&tag| in a generated sentence. Lable_type is the tag without its '&', and
	/// the pair of type and name is the key.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Labels")]
	public class Label : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Name;
		
		private string _Lable_type;
		
		public Label() {
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", Name="name", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true)]
		public string Name {
			get {
				return this._Name;
			}
			set {
				// String != compares text, not references, so assigning an equal string raises no
				// events and leaves the row unchanged.
				if ((this._Name != value)) {
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		/// <summary>
		/// Both columns form the key, so the same word may appear under several tags but only once
		/// under each; neither column accepts null or more than 100 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Lable_type", Name="lable_type", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true)]
		public string Lable_type {
			get {
				return this._Lable_type;
			}
			set {
				if ((this._Lable_type != value)) {
					this.SendPropertyChanging();
					this._Lable_type = value;
					this.SendPropertyChanged("Lable_type");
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
