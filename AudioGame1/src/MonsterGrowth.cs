/*
 * A LINQ to SQL entity that maps one row of per-monster growth values, an integer primary key plus
 * nullable float columns, onto properties; with no name on the table attribute, LINQ to SQL uses
 * the class name as the table name. Every setter first compares the new value with its backing
 * field and does nothing if they are equal. Otherwise it raises PropertyChanging, writes the
 * field, then raises PropertyChanged with the property name, so a change tracker listening to
 * PropertyChanging sees the change before it happens.
 */
namespace AudioGame1
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class MonsterGrowth : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so handlers cannot learn from it which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Holds the primary key value; it is 0 until assigned or loaded.
		/// </summary>
		private int _Monster_id;
		
		/// <summary>
		/// Nullable so a SQL NULL in the Float column comes through as null rather than 0.
		/// </summary>
		private System.Nullable<double> _Strength;

        private System.Nullable<double> _Intelligence;

        private System.Nullable<double> _Creativity;

        private System.Nullable<double> _Speed;

        private System.Nullable<double> _Coordination;

        private System.Nullable<double> _Fortune;

        private System.Nullable<double> _Hp_growth;
		
		private System.Nullable<double> _Mp_growth;

        public MonsterGrowth()
		{
		}
		
		/// <summary>
		/// Storage names the backing field, so LINQ to SQL can fill it directly when it builds an
		/// entity from a query, without going through this setter or raising the events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="monster_id", Storage="_Monster_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Monster_id
		{
			get
			{
				return this._Monster_id;
			}
			set
			{
				// The lifted != on Nullable<double> treats two nulls as equal, so for example
				// setting Strength from null to 1.5 raises both events while setting 1.5 again
				// raises neither; NaN never equals itself, so assigning NaN raises them every
				// time.
				if ((this._Monster_id != value))
				{
					// Raised before the write so a listener can still read the old value.
					this.SendPropertyChanging();
					this._Monster_id = value;
					this.SendPropertyChanged("Monster_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="strength", Storage="_Strength", DbType="Float")]
		public System.Nullable<double> Strength
		{
			get
			{
				return this._Strength;
			}
			set
			{
				if ((this._Strength != value))
				{
					this.SendPropertyChanging();
					this._Strength = value;
					this.SendPropertyChanged("Strength");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="intelligence", Storage="_Intelligence", DbType="Float")]
		public System.Nullable<double> Intelligence
		{
			get
			{
				return this._Intelligence;
			}
			set
			{
				if ((this._Intelligence != value))
				{
					this.SendPropertyChanging();
					this._Intelligence = value;
					this.SendPropertyChanged("Intelligence");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="creativity", Storage="_Creativity", DbType="Float")]
		public System.Nullable<double> Creativity
		{
			get
			{
				return this._Creativity;
			}
			set
			{
				if ((this._Creativity != value))
				{
					this.SendPropertyChanging();
					this._Creativity = value;
					this.SendPropertyChanged("Creativity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="speed", Storage="_Speed", DbType="Float")]
		public System.Nullable<double> Speed
		{
			get
			{
				return this._Speed;
			}
			set
			{
				if ((this._Speed != value))
				{
					this.SendPropertyChanging();
					this._Speed = value;
					this.SendPropertyChanged("Speed");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="coordination", Storage="_Coordination", DbType="Float")]
		public System.Nullable<double> Coordination
		{
			get
			{
				return this._Coordination;
			}
			set
			{
				if ((this._Coordination != value))
				{
					this.SendPropertyChanging();
					this._Coordination = value;
					this.SendPropertyChanged("Coordination");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="fortune", Storage="_Fortune", DbType="Float")]
		public System.Nullable<double> Fortune
		{
			get
			{
				return this._Fortune;
			}
			set
			{
				if ((this._Fortune != value))
				{
					this.SendPropertyChanging();
					this._Fortune = value;
					this.SendPropertyChanged("Fortune");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="hp_growth", Storage="_Hp_growth", DbType="Float")]
		public System.Nullable<double> Hp_growth
		{
			get
			{
				return this._Hp_growth;
			}
			set
			{
				if ((this._Hp_growth != value))
				{
					this.SendPropertyChanging();
					this._Hp_growth = value;
					this.SendPropertyChanged("Hp_growth");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="mp_growth", Storage="_Mp_growth", DbType="Float")]
		public System.Nullable<double> Mp_growth
		{
			get
			{
				return this._Mp_growth;
			}
			set
			{
				if ((this._Mp_growth != value))
				{
					this.SendPropertyChanging();
					this._Mp_growth = value;
					this.SendPropertyChanged("Mp_growth");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is attached; virtual, so a derived class can change how the
		/// notice is sent.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notice, each call allocates new event args carrying the specific
		/// property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
