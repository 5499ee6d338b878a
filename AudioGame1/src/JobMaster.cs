/*
 * Maps database tables to LINQ to SQL entity classes: job definitions with their stat columns,
 * job-to-race links, job-to-armor-type restrictions, and a plain monster-to-treasure table. Every
 * property setter on the three notifying classes raises PropertyChanging before it writes and
 * PropertyChanged after, which lets a tracking context see edits. JobMaster owns collections of
 * child rows, and each child holds a reference back to its parent. The attach and detach callbacks
 * on the parent set the child's reference. The child's reference setter in turn removes itself
 * from the old parent's collection, adds itself to the new one and copies the parent key.
 * KeyItemDistro raises no events and only stores values.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;


namespace AudioGame1
{
	/// <summary>
	/// Without a Name, the table attribute maps this class to a table named after the class.
	/// </summary>
	[Table]
	public class JobMaster : INotifyPropertyChanging, INotifyPropertyChanged {
		/// <summary>
		/// Filled by the database: IsDbGenerated with AutoSync.OnInsert makes the context read the
		/// identity value back into this field after an insert.
		/// </summary>
		private int _Job_id;

		private string _Job_name;

		/// <summary>
		/// The stat columns are nullable Float columns, so null here stands for a NULL column value
		/// rather than zero.
		/// </summary>
		private System.Nullable<double> _Strength;

		private System.Nullable<double> _Intelligence;

		private System.Nullable<double> _Creativity;

		private System.Nullable<double> _Speed;

		private System.Nullable<double> _Fitness;

		private System.Nullable<double> _Coordination;

		private string _Description;

		private System.Nullable<double> _Fortune;

		private System.Nullable<bool> _Must_unlock;

		private System.Nullable<double> _Hp_growth;

		private System.Nullable<double> _Mp_growth;

		private System.Nullable<int> _Starting_mp;

		private System.Nullable<int> _Starting_ap;

		private System.Nullable<double> _Npc_damage;

		private System.Nullable<bool> _Requires_full;

		private System.Nullable<bool> _Ai_only;

		/// <summary>
		/// These two sets are the parent side of associations keyed on Job_id. The callbacks wired
		/// in the constructor keep each child's JobMaster reference in step with membership.
		/// </summary>
		private EntitySet<JobCrime> _JobCrimes;

		private EntitySet<JobRestrictedArmor> _JobRestrictedArmors;

        public JobMaster() {
            // Adding an item to either set calls its attach_ method and removing one calls
            // detach_. The sets must exist before any caller reaches the getters, because the
            // getters return the fields directly.
            this._JobCrimes = new EntitySet<JobCrime>(new Action<JobCrime>(this.attach_JobCrimes), new Action<JobCrime>(this.detach_JobCrimes));
            this._JobRestrictedArmors = new EntitySet<JobRestrictedArmor>(new Action<JobRestrictedArmor>(this.attach_JobRestrictedArmors), new Action<JobRestrictedArmor>(this.detach_JobRestrictedArmors));
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="job_id", Storage="_Job_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Job_id {
			get {
				return this._Job_id;
			}
			set {
				// Comparing first means that assigning the current value raises no events.
				// SendPropertyChanging runs before the write so a listener can record the old
				// state, and PropertyChanged then names the property that changed.
				if ((this._Job_id != value)) {
					this.SendPropertyChanging();
					this._Job_id = value;
					this.SendPropertyChanged("Job_id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="job_name", Storage="_Job_name", DbType="NVarChar(100)")]
		public string Job_name {
			get {
				return this._Job_name;
			}
			set {
				// String != compares contents, so assigning an equal but separate string instance
				// raises nothing.
				if ((this._Job_name != value)) {
					this.SendPropertyChanging();
					this._Job_name = value;
					this.SendPropertyChanged("Job_name");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="strength", Storage="_Strength", DbType="Float")]
		public System.Nullable<double> Strength {
			get {
				return this._Strength;
			}
			set {
				// The != operator is lifted for Nullable<double>, so null to 5.0 counts as a
				// change while null to null does not. Because NaN != NaN is true, assigning NaN
				// again still raises both events.
				if ((this._Strength != value)) {
					this.SendPropertyChanging();
					this._Strength = value;
					this.SendPropertyChanged("Strength");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="intelligence", Storage="_Intelligence", DbType="Float")]
		public System.Nullable<double> Intelligence {
			get {
				return this._Intelligence;
			}
			set {
				if ((this._Intelligence != value)) {
					this.SendPropertyChanging();
					this._Intelligence = value;
					this.SendPropertyChanged("Intelligence");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="creativity", Storage="_Creativity", DbType="Float")]
		public System.Nullable<double> Creativity {
			get {
				return this._Creativity;
			}
			set {
				if ((this._Creativity != value)) {
					this.SendPropertyChanging();
					this._Creativity = value;
					this.SendPropertyChanged("Creativity");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="speed", Storage="_Speed", DbType="Float")]
		public System.Nullable<double> Speed {
			get {
				return this._Speed;
			}
			set {
				if ((this._Speed != value)) {
					this.SendPropertyChanging();
					this._Speed = value;
					this.SendPropertyChanged("Speed");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="fitness", Storage="_Fitness", DbType="Float")]
		public System.Nullable<double> Fitness {
			get {
				return this._Fitness;
			}
			set {
				if ((this._Fitness != value)) {
					this.SendPropertyChanging();
					this._Fitness = value;
					this.SendPropertyChanged("Fitness");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="coordination", Storage="_Coordination", DbType="Float")]
		public System.Nullable<double> Coordination {
			get {
				return this._Coordination;
			}
			set {
				if ((this._Coordination != value)) {
					this.SendPropertyChanging();
					this._Coordination = value;
					this.SendPropertyChanged("Coordination");
				}
			}
		}

		/// <summary>
		/// The length limit from the DbType is not checked in this setter; any string is stored as
		/// given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="description", Storage="_Description", DbType="NVarChar(1000)")]
		public string Description {
			get {
				return this._Description;
			}
			set {
				if ((this._Description != value)) {
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="fortune", Storage="_Fortune", DbType="Float")]
		public System.Nullable<double> Fortune {
			get {
				return this._Fortune;
			}
			set {
				if ((this._Fortune != value)) {
					this.SendPropertyChanging();
					this._Fortune = value;
					this.SendPropertyChanged("Fortune");
				}
			}
		}

		/// <summary>
		/// The three flag columns are nullable Bit columns, so each flag can be true, false or
		/// null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="must_unlock", Storage="_Must_unlock", DbType="Bit")]
		public System.Nullable<bool> Must_unlock {
			get {
				return this._Must_unlock;
			}
			set {
				if ((this._Must_unlock != value)) {
					this.SendPropertyChanging();
					this._Must_unlock = value;
					this.SendPropertyChanged("Must_unlock");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="hp_growth", Storage="_Hp_growth", DbType="Float")]
		public System.Nullable<double> Hp_growth {
			get {
				return this._Hp_growth;
			}
			set {
				if ((this._Hp_growth != value)) {
					this.SendPropertyChanging();
					this._Hp_growth = value;
					this.SendPropertyChanged("Hp_growth");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="mp_growth", Storage="_Mp_growth", DbType="Float")]
		public System.Nullable<double> Mp_growth {
			get {
				return this._Mp_growth;
			}
			set {
				if ((this._Mp_growth != value)) {
					this.SendPropertyChanging();
					this._Mp_growth = value;
					this.SendPropertyChanged("Mp_growth");
				}
			}
		}

		/// <summary>
		/// The starting values are whole-number Int columns, unlike the Float growth and stat
		/// columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="starting_mp", Storage="_Starting_mp", DbType="Int")]
		public System.Nullable<int> Starting_mp {
			get {
				return this._Starting_mp;
			}
			set {
				if ((this._Starting_mp != value)) {
					this.SendPropertyChanging();
					this._Starting_mp = value;
					this.SendPropertyChanged("Starting_mp");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="starting_ap", Storage="_Starting_ap", DbType="Int")]
		public System.Nullable<int> Starting_ap {
			get {
				return this._Starting_ap;
			}
			set {
				if ((this._Starting_ap != value)) {
					this.SendPropertyChanging();
					this._Starting_ap = value;
					this.SendPropertyChanged("Starting_ap");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="npc_damage", Storage="_Npc_damage", DbType="Float")]
		public System.Nullable<double> Npc_damage {
			get {
				return this._Npc_damage;
			}
			set {
				if ((this._Npc_damage != value)) {
					this.SendPropertyChanging();
					this._Npc_damage = value;
					this.SendPropertyChanged("Npc_damage");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="requires_full", Storage="_Requires_full", DbType="Bit")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ai_only", Storage="_Ai_only", DbType="Bit")]
		public System.Nullable<bool> Ai_only {
			get {
				return this._Ai_only;
			}
			set {
				if ((this._Ai_only != value)) {
					this.SendPropertyChanging();
					this._Ai_only = value;
					this.SendPropertyChanged("Ai_only");
				}
			}
		}

		/// <summary>
		/// The setter calls Assign and does not replace the set object, so the attach and detach
		/// callbacks stay wired for the replaced contents.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="JobMaster_JobCrime", Storage="_JobCrimes", ThisKey="Job_id", OtherKey="Job_id")]
		public EntitySet<JobCrime> JobCrimes {
			get {
				return this._JobCrimes;
			}
			set {
				this._JobCrimes.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="JobMaster_JobRestrictedArmor", Storage="_JobRestrictedArmors", ThisKey="Job_id", OtherKey="Job_id")]
		public EntitySet<JobRestrictedArmor> JobRestrictedArmors {
			get {
				return this._JobRestrictedArmors;
			}
			set {
				this._JobRestrictedArmors.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// A single shared instance with an empty property name is used, so changing events never
		/// say which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// The null check skips raising the event when nobody has subscribed. Because the method is
		/// virtual, a subclass may alter how the event is raised.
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

		/// <summary>
		/// Runs after a child is added to JobCrimes. Setting the child's back reference keeps both
		/// sides of the association pointing at this job.
		/// </summary>
		private void attach_JobCrimes(JobCrime entity) {
			this.SendPropertyChanging();
			entity.JobMaster = this;
		}

		/// <summary>
		/// Setting the back reference to null lets the child's own setter drop its link to this
		/// job.
		/// </summary>
		private void detach_JobCrimes(JobCrime entity) {
			this.SendPropertyChanging();
			entity.JobMaster = null;
		}

		/// <summary>
		/// For JobRestrictedArmor, the setter traced below adds the child to this set, which is
		/// already done, and copies this Job_id into the child.
		/// </summary>
		private void attach_JobRestrictedArmors(JobRestrictedArmor entity) {
			this.SendPropertyChanging();
			entity.JobMaster = this;
		}

		/// <summary>
		/// In JobRestrictedArmor's setter, null resets the child's Job_id to 0. The child has
		/// already been taken out of this set.
		/// </summary>
		private void detach_JobRestrictedArmors(JobRestrictedArmor entity) {
			this.SendPropertyChanging();
			entity.JobMaster = null;
		}
	}
	
	/// <summary>
	/// Each row links one job to one race. Job_id and Race_id together form the key, and only the
	/// race side is an object reference.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="JobRaces")]
	public class JobRace : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Job_id;
		
		private int _Race_id;
		
		private EntityRef<RaceMaster> _RaceMaster;
		
		#region 生命周期方法
        /// <summary>
        /// The default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false, so
        /// the first assignment to RaceMaster always runs the setter body, even when the value is
        /// null.
        /// </summary>
        public JobRace() {
            this._RaceMaster = default(EntityRef<RaceMaster>);
        }
		#endregion
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="race_id", Storage="_Race_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Race_id
		{
			get
			{
				return this._Race_id;
			}
			set
			{
				if ((this._Race_id != value))
				{
					this.SendPropertyChanging();
					this._Race_id = value;
					this.SendPropertyChanged("Race_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RaceMaster_JobRace", Storage="_RaceMaster", ThisKey="Race_id", OtherKey="Race_id", IsForeignKey=true)]
		public RaceMaster RaceMaster
		{
			get
			{
				return this._RaceMaster.Entity;
			}
			set
			{
				RaceMaster previousValue = this._RaceMaster.Entity;
				// The setter proceeds when the new parent differs or when nothing has yet been
				// loaded or assigned.
				if (((previousValue != value) 
							|| (this._RaceMaster.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so any callback that sets this
						// property to null finds the previous value already null and stops.
						this._RaceMaster.Entity = null;
						previousValue.JobRaces.Remove(this);
					}
					// The reference is stored before Add, so a callback that assigns this same
					// parent back finds previousValue equal to value and does nothing.
					this._RaceMaster.Entity = value;
					if ((value != null))
					{
						value.JobRaces.Add(this);
						// The key is copied straight into the field and bypasses the Race_id
						// property, so no separate Race_id events fire. With no parent it falls
						// back to 0.
						this._Race_id = value.Race_id;
					}
					else
					{
						this._Race_id = default(int);
					}
					this.SendPropertyChanged("RaceMaster");
				}
			}
		}
		
		#region 公共事件
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
		#endregion
		
		#region 划分属性更改需要的方法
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
		#endregion
	}
	
	/// <summary>
	/// Each row bars one job from one armor type. Job_id and Armor_type together form the key, so a
	/// given pair can appear only once.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute]
	public class JobRestrictedArmor : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Job_id;
		
		private int _Armor_type;
		
		private EntityRef<JobMaster> _JobMaster;
		
		#region 生命周期方法
        /// <summary>
        /// The reference starts empty, so the first JobMaster assignment always runs the full
        /// setter body.
        /// </summary>
        public JobRestrictedArmor() {
            this._JobMaster = default(EntityRef<JobMaster>);
        }
		#endregion
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="armor_type", Storage="_Armor_type", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Armor_type
		{
			get
			{
				return this._Armor_type;
			}
			set
			{
				if ((this._Armor_type != value))
				{
					this.SendPropertyChanging();
					this._Armor_type = value;
					this.SendPropertyChanged("Armor_type");
				}
			}
		}
		
		/// <summary>
		/// Moving a row from job 3 to job 7: the row is removed from job 3's JobRestrictedArmors,
		/// added to job 7's, and its Job_id becomes 7.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="JobMaster_JobRestrictedArmor", Storage="_JobMaster", ThisKey="Job_id", OtherKey="Job_id", IsForeignKey=true)]
		public JobMaster JobMaster
		{
			get
			{
				return this._JobMaster.Entity;
			}
			set
			{
				JobMaster previousValue = this._JobMaster.Entity;
				if (((previousValue != value) 
							|| (this._JobMaster.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing first matters here. Remove calls detach_JobRestrictedArmors,
						// which assigns null back to this property. With the reference already
						// null and an assigned value present, the condition fails and the setter
						// returns without recursing.
						this._JobMaster.Entity = null;
						previousValue.JobRestrictedArmors.Remove(this);
					}
					// Storing the new parent before the Add call means that when
					// attach_JobRestrictedArmors assigns this same parent back, previousValue
					// already equals value and nothing repeats.
					this._JobMaster.Entity = value;
					if ((value != null))
					{
						value.JobRestrictedArmors.Add(this);
						// The parent's key is copied directly into the field, so the Job_id
						// property raises no events of its own. A null parent resets the key to 0.
						this._Job_id = value.Job_id;
					}
					else
					{
						this._Job_id = default(int);
					}
					this.SendPropertyChanged("JobMaster");
				}
			}
		}
		
		#region 公共事件
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
		#endregion
		
		#region 划分属性更改需要的方法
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
		#endregion
	}
	
	/// <summary>
	/// Maps a table of two nullable Int columns. Unlike the other classes, it declares no key
	/// column and no change notification interfaces.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute]
	public class KeyItemDistro
	{
		private System.Nullable<int> _Monster_type;
		
		private System.Nullable<int> _Treasure_type;

		public KeyItemDistro()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="monster_type", Storage="_Monster_type", DbType="Int")]
		public System.Nullable<int> Monster_type
		{
			get
			{
				return this._Monster_type;
			}
			set
			{
				// The comparison only skips writing an equal value; no events are raised either
				// way.
				if ((this._Monster_type != value))
				{
					this._Monster_type = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="treasure_type", Storage="_Treasure_type", DbType="Int")]
		public System.Nullable<int> Treasure_type
		{
			get
			{
				return this._Treasure_type;
			}
			set
			{
				if ((this._Treasure_type != value))
				{
					this._Treasure_type = value;
				}
			}
		}
	}
}
