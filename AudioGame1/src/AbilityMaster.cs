#pragma warning disable 1591

namespace AudioGame1
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// With no Name given, the mapped table name defaults to the class name.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class AbilityMaster : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every changing
		/// notification, so no per-call allocation occurs.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Ability_id;
		
		private string _Ability_name;
		
		private string _Ability_description;
		
		private EntitySet<AbilityDistro> _AbilityDistros;
		
		private EntitySet<RaceAbilityDistro> _RaceAbilityDistros;
		
		public AbilityMaster()
		{
			// Binding the callbacks here makes every add to or removal from either set run attach
			// or detach on the child.
			this._AbilityDistros = new EntitySet<AbilityDistro>(new Action<AbilityDistro>(this.attach_AbilityDistros), new Action<AbilityDistro>(this.detach_AbilityDistros));
			this._RaceAbilityDistros = new EntitySet<RaceAbilityDistro>(new Action<RaceAbilityDistro>(this.attach_RaceAbilityDistros), new Action<RaceAbilityDistro>(this.detach_RaceAbilityDistros));
		}
		
		/// <summary>
		/// The database generates this key; AutoSync.OnInsert reads the generated value back into
		/// the object after an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ability_id", Storage="_Ability_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Ability_id
		{
			get
			{
				return this._Ability_id;
			}
			set
			{
				// Assigning the current value again raises no events.
				if ((this._Ability_id != value))
				{
					// Changing fires before the field is written so a listener can still see the
					// original value.
					this.SendPropertyChanging();
					this._Ability_id = value;
					this.SendPropertyChanged("Ability_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ability_name", Storage="_Ability_name", DbType="NVarChar(100)")]
		public string Ability_name
		{
			get
			{
				return this._Ability_name;
			}
			set
			{
				if ((this._Ability_name != value))
				{
					this.SendPropertyChanging();
					this._Ability_name = value;
					this.SendPropertyChanged("Ability_name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ability_description", Storage="_Ability_description", DbType="NVarChar(1000)")]
		public string Ability_description
		{
			get
			{
				return this._Ability_description;
			}
			set
			{
				if ((this._Ability_description != value))
				{
					this.SendPropertyChanging();
					this._Ability_description = value;
					this.SendPropertyChanged("Ability_description");
				}
			}
		}
		
		/// <summary>
		/// Holds the AbilityDistro rows whose Ability_id matches this entity's key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AbilityMaster_AbilityDistro", Storage="_AbilityDistros", ThisKey="Ability_id", OtherKey="Ability_id")]
		public EntitySet<AbilityDistro> AbilityDistros
		{
			get
			{
				return this._AbilityDistros;
			}
			set
			{
				// Assign replaces the set's contents rather than the set itself, so the attach and
				// detach callbacks still run.
				this._AbilityDistros.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AbilityMaster_RaceAbilityDistro", Storage="_RaceAbilityDistros", ThisKey="Ability_id", OtherKey="Ability_id")]
		public EntitySet<RaceAbilityDistro> RaceAbilityDistros
		{
			get
			{
				return this._RaceAbilityDistros;
			}
			set
			{
				this._RaceAbilityDistros.Assign(value);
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
		/// Signals that this entity is about to change, then points the child's back-reference at
		/// this master.
		/// </summary>
		private void attach_AbilityDistros(AbilityDistro entity)
		{
			this.SendPropertyChanging();
			entity.AbilityMaster = this;
		}
		
		private void detach_AbilityDistros(AbilityDistro entity)
		{
			this.SendPropertyChanging();
			entity.AbilityMaster = null;
		}
		
		private void attach_RaceAbilityDistros(RaceAbilityDistro entity)
		{
			this.SendPropertyChanging();
			entity.AbilityMaster = this;
		}
		
		private void detach_RaceAbilityDistros(RaceAbilityDistro entity)
		{
			this.SendPropertyChanging();
			entity.AbilityMaster = null;
		}
	}
}
#pragma warning restore 1591
