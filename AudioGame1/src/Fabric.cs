/*
 * Fabric is a LINQ to SQL entity mapped to the Fabrics table, keyed by its name, with an optional
 * rarity. Each setter does nothing unless the value really changes. Otherwise it raises
 * PropertyChanging before the store and PropertyChanged with the property's name after it, so a
 * DataContext tracking the row can see it change.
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
	/// A fabric name that ItemMaker gives to a fabric armor piece. Rarity works as for materials: a
	/// fabric is drawn only when the item's rarity roll is at or above it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Fabrics")]
	public class Fabric : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// A single shared instance with an empty property name is passed on every PropertyChanging
		/// event, whichever property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Name;
		
		private System.Nullable<double> _Rarity;
		
		public Fabric() {
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", Name="name", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true)]
		public string Name {
			get {
				return this._Name;
			}
			set {
				// Assigning the current name again raises no events.
				if ((this._Name != value)) {
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rarity", Name="rarity", DbType="Float")]
		public System.Nullable<double> Rarity {
			get {
				return this._Rarity;
			}
			set {
				// Lifted nullable comparison: null to null counts as equal, and null to a number
				// counts as a change.
				if ((this._Rarity != value)) {
					this.SendPropertyChanging();
					this._Rarity = value;
					this.SendPropertyChanged("Rarity");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// PropertyChanging always reports the empty name; only PropertyChanged names the property.
		/// </summary>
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
