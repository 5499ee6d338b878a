/*
 * Maps one row of a LINQ to SQL race table: a name, an optional monster type, two nullable flags
 * and a database-generated id. The row also exposes the JobRace rows that share its id as a
 * tracked set. Each scalar setter raises changing and changed notifications only when the value
 * differs. Adding a JobRace to the set or removing one points that row's RaceMaster at this race
 * or clears it, so both sides agree without the caller setting either by hand.
 */
namespace AudioGame1 {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class RaceMaster : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// The same args object is passed for every changing notification, so that event does not
		/// say which property changed.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Race_name;
		
		private System.Nullable<int> _Race_monster_type;
		
		private int _Race_id;
		
		private System.Nullable<bool> _Must_unlock;
		
		private System.Nullable<bool> _Requires_full;
		
		private EntitySet<JobRace> _JobRaces;
		
		public RaceMaster() {
			// The set calls attach_JobRaces on each row added and detach_JobRaces on each row
			// removed; both callbacks go to this instance.
			this._JobRaces = new EntitySet<JobRace>(new Action<JobRace>(this.attach_JobRaces), new Action<JobRace>(this.detach_JobRaces));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Race_name", Name="race_name", DbType="NVarChar(100)")]
		public string Race_name {
			get {
				return this._Race_name;
			}
			set {
				// The string != operator compares contents, so assigning an equal string raises no
				// events.
				if ((this._Race_name != value)) {
					this.SendPropertyChanging();
					this._Race_name = value;
					this.SendPropertyChanged("Race_name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Race_monster_type", Name="race_monster_type", DbType="Int")]
		public System.Nullable<int> Race_monster_type {
			get {
				return this._Race_monster_type;
			}
			set {
				if ((this._Race_monster_type != value)) {
					this.SendPropertyChanging();
					this._Race_monster_type = value;
					this.SendPropertyChanged("Race_monster_type");
				}
			}
		}
		
		/// <summary>
		/// The database generates this id on insert, and AutoSync writes it back into the field
		/// afterwards. A new RaceMaster reads 0 until it is submitted or set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Race_id", AutoSync=AutoSync.OnInsert, Name="race_id", DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Must_unlock", Name="must_unlock", DbType="Bit")]
		public System.Nullable<bool> Must_unlock {
			get {
				return this._Must_unlock;
			}
			set {
				// Nullable comparison is lifted: null to false counts as a change, and so does
				// false to null.
				if ((this._Must_unlock != value)) {
					this.SendPropertyChanging();
					this._Must_unlock = value;
					this.SendPropertyChanged("Must_unlock");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Requires_full", Name="requires_full", DbType="Bit")]
		public System.Nullable<bool> Requires_full {
			get {
				return this._Requires_full;
			}
			set {
				if ((this._Requires_full != value)) {
					this.SendPropertyChanging();
					this._Requires_full = value;
					this.SendPropertyChanged("Requires_full");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RaceMaster_JobRace", Storage="_JobRaces", ThisKey="Race_id", OtherKey="Race_id")]
		public EntitySet<JobRace> JobRaces {
			get {
				return this._JobRaces;
			}
			set {
				// Assign replaces the contents of the existing set rather than the set itself, so
				// the attach and detach callbacks run for each row added or removed.
				this._JobRaces.Assign(value);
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
		
		private void attach_JobRaces(JobRace entity) {
			// The changing event is raised on this race, before the back reference on the JobRace
			// is changed.
			this.SendPropertyChanging();
			entity.RaceMaster = this;
		}
		
		private void detach_JobRaces(JobRace entity) {
			this.SendPropertyChanging();
			entity.RaceMaster = null;
		}
	}
}
