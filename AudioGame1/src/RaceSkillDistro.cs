/*
 * Maps one row of a LINQ to SQL table that links a race to a skill. The row is keyed by the pair
 * of skill and race ids and carries nullable level, max power, cost, acquire cost and must-acquire
 * values. Each setter compares before writing and raises a changing notification before the write
 * and a changed notification after it, so a tracking DataContext sees only real edits. The
 * SkillMaster association moves this row between skills' RaceSkillDistros collections and copies
 * the skill's id into the key field. Race_id is set only as a plain column.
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
	public class RaceSkillDistro : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One shared args instance serves every changing notification, so that event carries no
		/// property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Skill_id;
		
		private int _Race_id;
		
		private System.Nullable<int> _Level;
		
		private System.Nullable<int> _Max_power;
		
		private System.Nullable<int> _Cost;
		
		private System.Nullable<int> _Acquire_cost;
		
		private System.Nullable<bool> _Must_acquire;
		
		private EntityRef<SkillMaster> _SkillMaster;
		
		public RaceSkillDistro() {
			this._SkillMaster = default(EntityRef<SkillMaster>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Skill_id", Name="skill_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Skill_id {
			get {
				return this._Skill_id;
			}
			set {
				if ((this._Skill_id != value)) {
					this.SendPropertyChanging();
					this._Skill_id = value;
					this.SendPropertyChanged("Skill_id");
				}
			}
		}
		
		/// <summary>
		/// This key column has no association in this class, so setting it links no RaceMaster
		/// object. Skill_id, by contrast, is also written by the SkillMaster setter.
		/// </summary>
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
				// Nullable comparison treats null and 0 as different, so changing either one to
				// the other raises both events.
				if ((this._Level != value)) {
					this.SendPropertyChanging();
					this._Level = value;
					this.SendPropertyChanged("Level");
				}
			}
		}
		
		/// <summary>
		/// A DbType without NOT NULL goes with a nullable property, so a missing database value
		/// reads back as null rather than 0. The same holds for Cost and Acquire_cost.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Max_power", Name="max_power", DbType="Int")]
		public System.Nullable<int> Max_power {
			get {
				return this._Max_power;
			}
			set {
				if ((this._Max_power != value)) {
					this.SendPropertyChanging();
					this._Max_power = value;
					this.SendPropertyChanged("Max_power");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cost", Name="cost", DbType="Int")]
		public System.Nullable<int> Cost {
			get {
				return this._Cost;
			}
			set {
				if ((this._Cost != value)) {
					this.SendPropertyChanging();
					this._Cost = value;
					this.SendPropertyChanged("Cost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Acquire_cost", Name="acquire_cost", DbType="Int")]
		public System.Nullable<int> Acquire_cost {
			get {
				return this._Acquire_cost;
			}
			set {
				if ((this._Acquire_cost != value)) {
					this.SendPropertyChanging();
					this._Acquire_cost = value;
					this.SendPropertyChanged("Acquire_cost");
				}
			}
		}
		
		/// <summary>
		/// Bit maps to bool?, which gives three states: true, false, or null when no value is
		/// stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Must_acquire", Name="must_acquire", DbType="Bit")]
		public System.Nullable<bool> Must_acquire {
			get {
				return this._Must_acquire;
			}
			set {
				if ((this._Must_acquire != value)) {
					this.SendPropertyChanging();
					this._Must_acquire = value;
					this.SendPropertyChanged("Must_acquire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SkillMaster_RaceSkillDistro", Storage="_SkillMaster", ThisKey="Skill_id", OtherKey="Skill_id", IsForeignKey=true)]
		public SkillMaster SkillMaster {
			get {
				return this._SkillMaster.Entity;
			}
			set {
				SkillMaster previousValue = this._SkillMaster.Entity;
				// The setter also runs when the reference was never loaded or assigned, so
				// assigning null to a fresh row still resets Skill_id.
				if (((previousValue != value) 
							|| (this._SkillMaster.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						// The reference is cleared before Remove so that any call back into this
						// setter from that collection finds nothing left to remove.
						this._SkillMaster.Entity = null;
						previousValue.RaceSkillDistros.Remove(this);
					}
					this._SkillMaster.Entity = value;
					if ((value != null)) {
						value.RaceSkillDistros.Add(this);
						// This writes the field directly, so only the SkillMaster change is
						// announced. A skill whose id is 12 makes Skill_id 12, and assigning null
						// resets it to 0.
						this._Skill_id = value.Skill_id;
					}
					else {
						this._Skill_id = default(int);
					}
					this.SendPropertyChanged("SkillMaster");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is raised before the field changes so that listeners can record the original value.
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
