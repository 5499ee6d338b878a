/*
 * Maps the ExperienceTable database table to a LINQ to SQL entity, with Level as the primary key
 * and a nullable experience total. Each setter raises change notifications so a DataContext can
 * track edits.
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
	/// One row per experience level: the experience total needed to rise from that level to the
	/// next. Encounter matches Level against the hero's ExperienceLevel.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ExperienceTable")]
	public class ExperienceTable : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging raise,
		/// so setting a value allocates nothing for it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Level;
		
		/// <summary>
		/// Nullable because the BigInt column allows NULL, so a row with nothing stored reads as
		/// null rather than zero.
		/// </summary>
		private System.Nullable<long> _Experience_needed;
		
		public ExperienceTable() {
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Level", Name="level", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Level {
			get {
				return this._Level;
			}
			set {
				// Assigning the current value raises neither event; otherwise Changing fires
				// before the store and Changed after it.
				if ((this._Level != value)) {
					this.SendPropertyChanging();
					this._Level = value;
					this.SendPropertyChanged("Level");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Experience_needed", Name="experience_needed", DbType="BigInt")]
		public System.Nullable<long> Experience_needed {
			get {
				return this._Experience_needed;
			}
			set {
				if ((this._Experience_needed != value)) {
					this.SendPropertyChanging();
					this._Experience_needed = value;
					this.SendPropertyChanged("Experience_needed");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			// With no subscriber the event is null, and this check keeps the raise from throwing.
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
