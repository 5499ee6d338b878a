/*
 * Maps one row of a LINQ to SQL table that links a race to an ability. The row is keyed by the
 * pair of race and ability ids and has an optional level. Each setter compares the old and new
 * values first and wraps the write in changing and changed notifications, so a tracking
 * DataContext records an edit only when a value really differs. The AbilityMaster association
 * keeps both ends in step: assigning it moves this row between abilities' RaceAbilityDistros
 * collections and copies the ability's id into the key field.
 */
namespace AudioGame1 {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class RaceAbilityDistro : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One args instance is reused for every changing notification, so that event names no
		/// property and allocates nothing per call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Ability_id;
		
		private int _Race_id;
		
		private System.Nullable<int> _Level;
		
		private EntityRef<AbilityMaster> _AbilityMaster;
		
		public RaceAbilityDistro() {
			this._AbilityMaster = default(EntityRef<AbilityMaster>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ability_id", Name="ability_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Ability_id {
			get {
				return this._Ability_id;
			}
			set {
				if ((this._Ability_id != value)) {
					this.SendPropertyChanging();
					this._Ability_id = value;
					this.SendPropertyChanged("Ability_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Race_id", Name="race_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Race_id {
			get {
				return this._Race_id;
			}
			set {
				if ((this._Race_id != value)) {
					this.SendPropertyChanging();
					this._Race_id = value;
					this.SendPropertyChanged("Race_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Level", Name="level", DbType="Int")]
		public System.Nullable<int> Level {
			get {
				return this._Level;
			}
			set {
				if ((this._Level != value)) {
					this.SendPropertyChanging();
					this._Level = value;
					this.SendPropertyChanged("Level");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AbilityMaster_RaceAbilityDistro", Storage="_AbilityMaster", ThisKey="Ability_id", OtherKey="Ability_id", IsForeignKey=true)]
		public AbilityMaster AbilityMaster {
			get {
				return this._AbilityMaster.Entity;
			}
			set {
				AbilityMaster previousValue = this._AbilityMaster.Entity;
				// The setter also runs when the reference was never loaded or assigned, so
				// assigning null to a fresh row still resets the key.
				if (((previousValue != value) 
							|| (this._AbilityMaster.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						// The reference is cleared before Remove so that any call back into this
						// setter from that collection finds no previous value to remove again.
						this._AbilityMaster.Entity = null;
						previousValue.RaceAbilityDistros.Remove(this);
					}
					this._AbilityMaster.Entity = value;
					if ((value != null)) {
						value.RaceAbilityDistros.Add(this);
						// This writes the field rather than the property, so no Ability_id
						// notification fires. With an ability whose id is 7 the key becomes 7, and
						// assigning null below resets it to 0.
						this._Ability_id = value.Ability_id;
					}
					else {
						this._Ability_id = default(int);
					}
					this.SendPropertyChanged("AbilityMaster");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is raised before the field changes so that listeners can capture the old value.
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
