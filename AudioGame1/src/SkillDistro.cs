/*
 * Maps one row linking a skill to a job, with its level, power cap and costs, for LINQ to SQL.
 * Each column setter raises PropertyChanging before and PropertyChanged after a real change, which
 * the DataContext uses to track edits. The SkillMaster property keeps both sides of the link in
 * step: it moves this row between masters' SkillDistros sets and copies the master's key into
 * Skill_id.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;

namespace AudioGame1
{
	/// <summary>
	/// With no Name given, LINQ to SQL maps the class to a table named after it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class SkillDistro : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every changing notice, so
		/// listeners learn only that something is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Skill_id;
		
		private int _Job_id;
		
		/// <summary>
		/// The nullable fields match the columns declared as plain Int or Bit, which allow NULL,
		/// while the two key columns are NOT NULL.
		/// </summary>
		private System.Nullable<int> _Level;
		
		private System.Nullable<int> _Max_power;
		
		private System.Nullable<int> _Cost;
		
		private System.Nullable<int> _Acquire_cost;
		
		private System.Nullable<bool> _Must_aquire;
		
		private EntityRef<SkillMaster> _SkillMaster;

		public SkillDistro()
		{
			// A default EntityRef has neither loaded nor been assigned a value, so the first
			// SkillMaster assignment runs even when it sets null.
			this._SkillMaster = default(EntityRef<SkillMaster>);
		}
		
		/// <summary>
		/// Skill_id and Job_id together form the primary key. Setting Skill_id here changes the key
		/// only and leaves the SkillMaster reference as it was.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="skill_id", Storage="_Skill_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Skill_id
		{
			get
			{
				return this._Skill_id;
			}
			set
			{
				if ((this._Skill_id != value))
				{
					this.SendPropertyChanging();
					this._Skill_id = value;
					this.SendPropertyChanged("Skill_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="job_id", Storage="_Job_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Job_id
		{
			get
			{
				return this._Job_id;
			}
			set
			{
				if ((this._Job_id != value))
				{
					this.SendPropertyChanging();
					this._Job_id = value;
					this.SendPropertyChanged("Job_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="level", Storage="_Level", DbType="Int")]
		public global::System.Nullable<int> Level
		{
			get
			{
				return this._Level;
			}
			set
			{
				// This is a lifted comparison on nullables: null equals null, while null against 5
				// counts as a change and raises both events.
				if ((this._Level != value))
				{
					this.SendPropertyChanging();
					this._Level = value;
					this.SendPropertyChanged("Level");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="max_power", Storage="_Max_power", DbType="Int")]
		public global::System.Nullable<int> Max_power
		{
			get
			{
				return this._Max_power;
			}
			set
			{
				if ((this._Max_power != value))
				{
					this.SendPropertyChanging();
					this._Max_power = value;
					this.SendPropertyChanged("Max_power");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cost", Storage="_Cost", DbType="Int")]
		public global::System.Nullable<int> Cost
		{
			get
			{
				return this._Cost;
			}
			set
			{
				if ((this._Cost != value))
				{
					this.SendPropertyChanging();
					this._Cost = value;
					this.SendPropertyChanged("Cost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="acquire_cost", Storage="_Acquire_cost", DbType="Int")]
		public global::System.Nullable<int> Acquire_cost
		{
			get
			{
				return this._Acquire_cost;
			}
			set
			{
				if ((this._Acquire_cost != value))
				{
					this.SendPropertyChanging();
					this._Acquire_cost = value;
					this.SendPropertyChanged("Acquire_cost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="must_aquire", Storage="_Must_aquire", DbType="Bit")]
		public global::System.Nullable<bool> Must_aquire
		{
			get
			{
				return this._Must_aquire;
			}
			set
			{
				if ((this._Must_aquire != value))
				{
					this.SendPropertyChanging();
					this._Must_aquire = value;
					this.SendPropertyChanged("Must_aquire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SkillMaster_SkillDistro", Storage="_SkillMaster", ThisKey="Skill_id", OtherKey="Skill_id", IsForeignKey=true)]
		public SkillMaster SkillMaster
		{
			get
			{
				return this._SkillMaster.Entity;
			}
			set
			{
				SkillMaster previousValue = this._SkillMaster.Entity;
				// Proceeds on a new master, or on the first assignment even if it repeats the
				// current value.
				if (((previousValue != value) 
							|| (this._SkillMaster.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing this row from the old set. When
						// that removal calls back into this setter with null, previousValue is
						// already null, so the nested call does nothing.
						this._SkillMaster.Entity = null;
						previousValue.SkillDistros.Remove(this);
					}
					this._SkillMaster.Entity = value;
					if ((value != null))
					{
						value.SkillDistros.Add(this);
						// Copies the master's key so the foreign key column agrees with the
						// reference; setting null resets it to 0 below.
						this._Skill_id = value.Skill_id;
					}
					else
					{
						this._Skill_id = default(int);
					}
					this.SendPropertyChanged("SkillMaster");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
