/*
 * Maps a skill definition row for LINQ to SQL and owns two child collections, the race and job
 * distributions that refer to it by Skill_id. Column setters raise PropertyChanging and
 * PropertyChanged only when the value differs. The constructor builds the EntitySets with attach
 * and detach callbacks. Adding a child to either set points that child's SkillMaster at this
 * object, and removing it clears that reference.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace AudioGame1
{
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class SkillMaster : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-named arguments, so every PropertyChanging notice carries no property name
		/// and needs no new allocation.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Skill_id;
		
		private string _Skill_name;
		
		private string _Skill_description;
		
		/// <summary>
		/// Default_value, Weapon_skill and Armor_skill are nullable because their columns allow
		/// NULL.
		/// </summary>
		private System.Nullable<int> _Default_value;
		
		private System.Nullable<bool> _Weapon_skill;
		
		private System.Nullable<bool> _Armor_skill;
		
		private EntitySet<RaceSkillDistro> _RaceSkillDistros;
		
		private EntitySet<SkillDistro> _SkillDistros;

		public SkillMaster()
		{
			// The callbacks are wired here, before any child can be added, so every later add or
			// remove goes through them.
			this._RaceSkillDistros = new EntitySet<RaceSkillDistro>(new Action<RaceSkillDistro>(this.attach_RaceSkillDistros), new Action<RaceSkillDistro>(this.detach_RaceSkillDistros));
			this._SkillDistros = new EntitySet<SkillDistro>(new Action<SkillDistro>(this.attach_SkillDistros), new Action<SkillDistro>(this.detach_SkillDistros));
		}
		
		/// <summary>
		/// Skill_id alone is the primary key. Changing it here does not rewrite the Skill_id
		/// already copied into child rows.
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
		
		/// <summary>
		/// The setter does not check the NVarChar(100) length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="skill_name", Storage="_Skill_name", DbType="NVarChar(100)")]
		public string Skill_name
		{
			get
			{
				return this._Skill_name;
			}
			set
			{
				if ((this._Skill_name != value))
				{
					this.SendPropertyChanging();
					this._Skill_name = value;
					this.SendPropertyChanged("Skill_name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="skill_description", Storage="_Skill_description", DbType="NVarChar(1000)")]
		public string Skill_description
		{
			get
			{
				return this._Skill_description;
			}
			set
			{
				if ((this._Skill_description != value))
				{
					this.SendPropertyChanging();
					this._Skill_description = value;
					this.SendPropertyChanged("Skill_description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="default_value", Storage="_Default_value", DbType="Int")]
		public global::System.Nullable<int> Default_value
		{
			get
			{
				return this._Default_value;
			}
			set
			{
				if ((this._Default_value != value))
				{
					this.SendPropertyChanging();
					this._Default_value = value;
					this.SendPropertyChanged("Default_value");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="weapon_skill", Storage="_Weapon_skill", DbType="Bit")]
		public global::System.Nullable<bool> Weapon_skill
		{
			get
			{
				return this._Weapon_skill;
			}
			set
			{
				if ((this._Weapon_skill != value))
				{
					this.SendPropertyChanging();
					this._Weapon_skill = value;
					this.SendPropertyChanged("Weapon_skill");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="armor_skill", Storage="_Armor_skill", DbType="Bit")]
		public global::System.Nullable<bool> Armor_skill
		{
			get
			{
				return this._Armor_skill;
			}
			set
			{
				if ((this._Armor_skill != value))
				{
					this.SendPropertyChanging();
					this._Armor_skill = value;
					this.SendPropertyChanged("Armor_skill");
				}
			}
		}
		
		/// <summary>
		/// This is the parent side of the link, without IsForeignKey: the rows in this set hold the
		/// matching Skill_id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SkillMaster_RaceSkillDistro", Storage="_RaceSkillDistros", ThisKey="Skill_id", OtherKey="Skill_id")]
		public EntitySet<RaceSkillDistro> RaceSkillDistros
		{
			get
			{
				return this._RaceSkillDistros;
			}
			set
			{
				// Assign replaces the set's contents with the given entities instead of swapping
				// the EntitySet object, so the callbacks stay attached.
				this._RaceSkillDistros.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SkillMaster_SkillDistro", Storage="_SkillDistros", ThisKey="Skill_id", OtherKey="Skill_id")]
		public EntitySet<SkillDistro> SkillDistros
		{
			get
			{
				return this._SkillDistros;
			}
			set
			{
				this._SkillDistros.Assign(value);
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
		
		/// <summary>
		/// Runs as a child enters RaceSkillDistros. The master is flagged as changing before the
		/// child's back reference is pointed here.
		/// </summary>
		private void attach_RaceSkillDistros(RaceSkillDistro entity)
		{
			this.SendPropertyChanging();
			entity.SkillMaster = this;
		}
		
		private void detach_RaceSkillDistros(RaceSkillDistro entity)
		{
			this.SendPropertyChanging();
			entity.SkillMaster = null;
		}
		
		private void attach_SkillDistros(SkillDistro entity)
		{
			this.SendPropertyChanging();
			entity.SkillMaster = this;
		}
		
		/// <summary>
		/// Runs as a child leaves SkillDistros. Setting its SkillMaster to null also resets that
		/// row's Skill_id to 0 through its setter.
		/// </summary>
		private void detach_SkillDistros(SkillDistro entity)
		{
			this.SendPropertyChanging();
			entity.SkillMaster = null;
		}
	}
}
