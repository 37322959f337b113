/*
 * Models a checkable tree of setup choices in which each element has a tri-state check value
 * (true, false, or null for partly checked), child elements, and two-way dependency links. Setting
 * IsChecked gathers the related elements that must change. Checking an element also checks what it
 * depends on, and unchecking it also unchecks what depends on it. SetState then pushes the value
 * down to writable children and along the links, and UpdateParentState recomputes every ancestor
 * from its children. Each step raises PropertyChanged for binding, and StateChanging follows once
 * the change has been applied. A static builder turns a product's packages, setup types and
 * features into one such tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kingdee.K3.Setup.UI
{
    /// <summary>
    /// Tree node whose parent link, child list and dependency lists are kept consistent only when
    /// they are changed through the Add and Remove methods below.
    /// </summary>
    public class RelationalElement : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Null means some but not all children are checked; the getter returns it as stored.
        /// </summary>
        System.Nullable<bool> _isChecked = false;
        string _title = null;
        string _description = null;
        List<RelationalElement> _subElements = new List<RelationalElement>();
        List<RelationalElement> _dependencyElements = new List<RelationalElement>();
        /// <summary>
        /// Reverse of _dependencyElements: the elements that depend on this one.
        /// AddDependencyElement and the Remove methods keep it in step, and only unchecking reads
        /// it.
        /// </summary>
        List<RelationalElement> _beDependencyElements = new List<RelationalElement>();
        RelationalElement _parent = null;

        /// <summary>
        /// Read-only children keep their state when SetState walks down the tree, and the IsChecked
        /// setter leaves them out of the counts it reports.
        /// </summary>
        bool isReadOnly = false;

        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set 
            {
                isReadOnly = value;
                NotifyPropertyChanged("IsReadOnly");
            }
        }

        /// <summary>
        /// Inverse view of the same field as IsReadOnly, so setting either changes both, but each
        /// raises only its own notification.
        /// </summary>
        public bool IsEnabled
        {
            get { return !isReadOnly; }
            set
            {
                isReadOnly = !value;
                NotifyPropertyChanged("IsEnabled");
            }
        }

        bool isSelected = false;
        /// <summary>
        /// Records the last non-null value passed to SetState.
        /// </summary>
        bool lastChecked = true;
        public bool IsSelected 
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                NotifyPropertyChanged("IsSelected");
            }
        }

        public object Tag { get; set; }

        /// <summary>
        /// Setting a value updates this element and the related elements in a single pass; the
        /// getter has no side effects.
        /// </summary>
        public System.Nullable<bool> IsChecked
        {
            get { return _isChecked; }
            set
            {
                // Re-assigning the current value is a no-op and raises no events.
                if (value == _isChecked) return;
               
                var oldValue = _isChecked;
                List<RelationalElement> elements=null;

                // Only true takes the checking branch; assigning null goes down the else branch
                // and unchecks, so StateChangingEventArgs carries false as the new value.
                if (value == true)
                {
                    var lst = new List<RelationalElement>();
                    lst.AddRange(this.CheckAllDependencyStep1());
                    lst.AddRange(this.CheckAllDependencyStep2());

                    // The two gathering steps can reach the same element more than once, so
                    // Distinct removes repeats before the state is applied.
                    elements = lst.Distinct().ToList();

                    // The internal handler runs before any subscriber and applies the change right
                    // away, so subscribers observe the tree after the change.
                    RelationalElement_StateChanging(this, new StateChangingEventArgs(_isChecked, true,elements));

                }
                else
                {
                    var lst = new List<RelationalElement>();
                    lst.AddRange(this.CheckAllBeDependencyStep1());
                    lst.AddRange(this.CheckAllBeDependencyStep2());

                    elements = lst.Distinct().ToList();

                    RelationalElement_StateChanging(this, new StateChangingEventArgs(_isChecked, false,elements));
                }

                // The value reported to subscribers is derived from the writable children and not
                // from the assigned value. Children that are null count as neither checked nor
                // unchecked. Example: writable children [true, null] have no unchecked child, so
                // true is reported.
                if (StateChanging != null)
                {
                    if (SubElements != null && SubElements.Count >0)
                    {
                        if (SubElements.Where(t => !t.IsReadOnly && t.IsChecked.HasValue && !t.IsChecked.Value).Count() == 0)
                            StateChanging(this, new StateChangingEventArgs(oldValue, true, elements));
                        else if (SubElements.Where(t => !t.IsReadOnly && t.IsChecked.HasValue && t.IsChecked.Value).Count() == 0)
                            StateChanging(this, new StateChangingEventArgs(oldValue, false, elements));
                        else
                            StateChanging(this, new StateChangingEventArgs(oldValue, null, elements));
                    }
                    else
                    {
                       // A leaf reports its state after SetState, which a read-only child rule can
                       // have turned into null.
                       StateChanging(this, new StateChangingEventArgs(oldValue, _isChecked, elements));
                    }
                }
            }
        }

        /// <summary>
        /// 节点状态被设置后,更行父节点及相关节点的状态
        /// </summary>
        void RelationalElement_StateChanging(object sender, StateChangingEventArgs e)
        {
            // Applies the new value to every gathered element and refreshes each element's
            // ancestors, then does the same for this element, so the last pass over the ancestors
            // sees every change.
            if (!e.IsCancel)
            {
                foreach (var sub in e.Elements)
                {
                    sub.SetState(e.NewValue);
                    sub.UpdateParentState();
                }

                this.SetState(e.NewValue);
                UpdateParentState();
            }
        }

        public string Title 
        {
            get { return _title; }
            set
            {
                _title = value;
                NotifyPropertyChanged("Title");
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                NotifyPropertyChanged("Description");
            }
        }

        public string Id { get; set; }

        public List<RelationalElement> SubElements { get { return _subElements; } }

        public List<RelationalElement> DependencyElements { get { return _dependencyElements; } }

        public RelationalElement Parent { get { return _parent; } }

        /// <summary>
        /// A new list is built on each read: children first, then dependencies. An element that is
        /// both a child and a dependency appears twice.
        /// </summary>
        public IList<RelationalElement> RelatElements
        {
            get
            {
                IList<RelationalElement> lst = new List<RelationalElement>();
                foreach (var element in this.SubElements)
                {
                    lst.Add(element);
                }

                foreach (var dependency in this.DependencyElements)
                {
                    lst.Add(dependency);
                }

                return lst;
            }
        }

        void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// 选择节点将影响的节点（依赖它的节点）
        /// </summary>
        List<RelationalElement> CheckAllBeDependencyStep1()
        {
            // Walks children that are checked or partly checked and collects their still-checked
            // dependents, then each checked dependent of this element and, recursively, its own
            // dependents. There is no visited set, so a cycle among checked dependents would
            // recurse without end.
            List<RelationalElement> lst = new List<RelationalElement>();

            foreach (var element in this._subElements)
            {
                if (element.IsChecked != false)
                {
                    lst.AddRange(element.CheckAllBeDependencyStep1());
                }
            }

            foreach (var be in this._beDependencyElements)
            {
                if (be.IsChecked != false)
                {
                    lst.Add(be);
                    lst.AddRange(be.CheckAllBeDependencyStep1());
                }
            }

            return lst;
        }

        /// <summary>
        /// 受影响的节点是否还有其他兄弟节点（查父节点的依赖兄弟节点，处理冲突）
        /// </summary>
        List<RelationalElement> CheckAllBeDependencyStep2()
        {
            List<RelationalElement> lst = new List<RelationalElement>();

            // Applies only when this is the last child of the parent that is not unchecked,
            // because unchecking it will leave the parent fully unchecked. Example: the parent has
            // A (true) and B (false), so the count is 1. Unchecking A then also collects the
            // checked elements that depend on the parent.
            if (this._parent != null && this._parent.SubElements.Count(x=>x.IsChecked != false)==1)
            {
                foreach (var element in this._parent._beDependencyElements)
                {
                    if (element.IsChecked != false)
                    {
                        lst.Add(element);
                        // The recursion climbs again, from each collected dependent to its own
                        // parent.
                        lst.AddRange(element.CheckAllBeDependencyStep2());
                    }
                }
            }
            return lst;
        }

        /// <summary>
        ///  选择节点将影响的节点（它依赖的节点）
        /// </summary>
        List<RelationalElement> CheckAllDependencyStep1()
        {
            // Mirror of the unchecking walk. It descends only into children that are fully
            // unchecked (false, not null) and collects every unchecked dependency, along with that
            // dependency's own unchecked dependencies.
            List<RelationalElement> lst = new List<RelationalElement>();

            foreach (var element in this._subElements)
            {
                if (element.IsChecked == false)
                {
                    lst.AddRange(element.CheckAllDependencyStep1());
                }
            }

            foreach (var be in this._dependencyElements)
            {
                if (be.IsChecked == false)
                {
                    lst.Add(be);
                    lst.AddRange(be.CheckAllDependencyStep1());
                }
            }

            return lst;
        }

        /// <summary>
        /// 受影响的节点是否还有其他兄弟节点（查父节点的依赖兄弟节点，处理冲突）
        /// </summary>
        List<RelationalElement> CheckAllDependencyStep2()
        {
            List<RelationalElement> lst = new List<RelationalElement>();

            // A parent that is fully unchecked will become checked or partly checked once this
            // child is checked, so its unchecked dependencies are collected too, and each of them
            // climbs again through its own parent.
            if (this._parent!=null && this._parent.IsChecked==false)
            {
                foreach (var element in this._parent._dependencyElements)
                {
                    if (element.IsChecked == false)
                    {
                        lst.Add(element);
                        lst.AddRange(element.CheckAllDependencyStep2());
                    }
                }
            }
            return lst;
        }

        void SetState(System.Nullable<bool> value)
        {
            // The value is stored first, so assigning null only stores it and notifies, with no
            // propagation.
            _isChecked = value;

            if (value != null)
            {
                // Read-only children are never changed, so a read-only child that disagrees with
                // the target value leaves this node partly checked. Example: setting false while a
                // read-only child is true stores null.
                if(value==false && _subElements.Where(e=>e.IsReadOnly && e.IsChecked==true).Count() >0 )
                    _isChecked = null;
                else if (value == true && _subElements.Where(e => e.IsReadOnly && e.IsChecked == false).Count() > 0)
                    _isChecked = null;

                // Passes the original value, not the possibly-null stored one, to every writable
                // child recursively.
                foreach (var element in _subElements.Where(e=>!e.IsReadOnly))
                {
                    element.SetState(value);
                }

                // Checking spreads to what this element depends on, and unchecking spreads to what
                // depends on it. Each linked element's ancestors are refreshed, because it may sit
                // in a different branch.
                if (value == true)
                {
                    foreach (var element in _dependencyElements.Where(e => !e.IsReadOnly))
                    {
                        element.SetState(value);
                        element.UpdateParentState();
                    }
                }
                else
                {
                    foreach (var element in _beDependencyElements.Where(e => !e.IsReadOnly))
                    {
                        element.SetState(value);
                        element.UpdateParentState();
                    }
                }
            }

            if (value != null)
                lastChecked = (bool)value;

            NotifyPropertyChanged("IsChecked");
        }

        void UpdateParentState()
        {
            if (_parent != null)
            {
                // Writes the parent's field directly, which skips the IsChecked setter, so no
                // gathering runs and no StateChanging is raised.
                int checkCount = _parent._subElements.Count(x => x._isChecked == true);
                int nullCount = _parent._subElements.Count(x => x._isChecked ==null);

                // None checked and none partly checked gives false, all checked gives true, and
                // anything else gives null. Example: children [true, true, false] give checkCount
                // 2 of 3, so the parent becomes null.
                if (checkCount == 0 && nullCount==0)
                {
                    _parent._isChecked = false;
                }
                else if (checkCount == _parent._subElements.Count)
                {
                    _parent._isChecked = true;
                }
                else
                {
                    _parent._isChecked = null;
                }

                _parent.NotifyPropertyChanged("IsChecked");

                // Repeats the update up to the root, so every ancestor is recomputed after any
                // change.
                _parent.UpdateParentState();
            }
        }

        /// <summary>
        /// Applies the same rule as UpdateParentState to this node's own children. With no children
        /// both counts are 0, so the node becomes false. Example: a node built as checked and then
        /// given one unchecked child becomes false.
        /// </summary>
        void UpdateState()
        {
            int checkCount = _subElements.Count(x => x._isChecked == true);
            int nullCount = _subElements.Count(x => x._isChecked ==null);

            if (checkCount == 0 && nullCount == 0)
            {
                _isChecked = false;
            }
            else if (checkCount == _subElements.Count)
            {
                _isChecked = true;
            }
            else
            {
                _isChecked = null;
            }

            NotifyPropertyChanged("IsChecked");
            UpdateParentState();
        }

        /// <summary>
        /// 获取所有依赖元素
        /// </summary>
        public List<RelationalElement> GetAllDependencyElements()
        {
            // Depth-first list of direct and indirect dependencies. A dependency shared by two
            // paths appears once for each path, and a cycle would recurse without end.
            List<RelationalElement> lst = new List<RelationalElement>();

            foreach (var dependency in _dependencyElements)
            {
                lst.Add(dependency);
                lst.AddRange(dependency.GetAllDependencyElements());
            }
            
            return lst;
        }

        /// <summary>
        /// 删除此节点
        /// </summary>
        public void Remove()
        {
            // A node with no parent is left untouched. Otherwise the former parent recomputes its
            // state from its remaining children, which makes it false if none remain.
            if (_parent != null)
            {
                _parent._subElements.Remove(this);
                _parent.NotifyPropertyChanged("SubElements");
                _parent.UpdateState();
                _parent = null;
            }
        }

        public void RemoveElement(RelationalElement subElement)
        {
            // Does not check that subElement was a child. Its parent link is cleared and this
            // node's state is recomputed either way.
            _subElements.Remove(subElement);
            subElement._parent = null;
            NotifyPropertyChanged("SubElements");
            UpdateState();
        }

        /// <summary>
        /// Unlike RemoveElement, this skips UpdateState, so this node keeps its current IsChecked
        /// value.
        /// </summary>
        public void RemoveAllElement()
        {
            foreach (var element in this._subElements)
            {
                element._parent = null;
            }

            this._subElements.Clear();
            NotifyPropertyChanged("SubElements");
        }
        
        public void AddElement(RelationalElement subElement)
        {
            // A child may belong to only one parent, so the caller must Remove it from any earlier
            // parent first.
            if (subElement == null)
            {
                throw new NullReferenceException(Strings.Null_Parameter_Exception);
            }
            if (subElement._parent != null)
            {
                throw new UIException(Strings.Parent_Is_Not_Null);
            }

            _subElements.Add(subElement);
            subElement._parent = this;
            NotifyPropertyChanged("SubElements");

            // The new child's state is kept, and this node's state is recomputed from all its
            // children, which can override the value it was built with.
            UpdateState();
        }

        public void AddElementRange(IEnumerable<RelationalElement> collection)
        {
            // Validates every element before adding any, so a bad element throws with the list
            // unchanged. The collection is enumerated twice, and an element listed twice passes
            // validation and is added twice.
            foreach (var element in collection)
            {
                if (element == null)
                {
                    throw new NullReferenceException(Strings.Null_Parameter_Exception);
                }
                if (element.Parent != null)
                {
                    throw new UIException(Strings.Parent_Is_Not_Null);
                }
            }

            foreach (var element in collection)
            {
                _subElements.Add(element);
                element._parent = this;
            }
            NotifyPropertyChanged("SubElements");

            UpdateState();
        }

        /// <summary>
        /// Searches direct children only and returns the first one whose title matches exactly by
        /// case-sensitive ordinal string equality, or null if none does.
        /// </summary>
        public RelationalElement GetSubElement(string title)
        {
            foreach (var element in _subElements)
            {
                if (element._title == title) return element;
            }
            return null;
        }

        /// <summary>
        /// Pre-order depth-first search: each child is tested, then its whole subtree, before the
        /// next sibling is tried.
        /// </summary>
        public RelationalElement GetDescendantElement(string title)
        {
            foreach (var element in _subElements)
            {
                if (element._title == title) return element;
                var returnValue = element.GetDescendantElement(title);
                if (returnValue != null) return returnValue;
            }
            return null;
        }

        /// <summary>
        /// Returns every direct child with an exactly equal title, in list order, or an empty list
        /// if none matches.
        /// </summary>
        public List<RelationalElement> GetSubElements(string title)
        {
            List<RelationalElement> lst = new List<RelationalElement>();
            foreach (var element in _subElements)
            {
                if (element._title == title) lst.Add(element);
            }
            return lst;
        }

        /// <summary>
        /// Pre-order collection of all descendants with the title, in the same order as
        /// GetDescendantElement searches.
        /// </summary>
        public List<RelationalElement> GetDescendantElements(string title)
        {
            List<RelationalElement> lst = new List<RelationalElement>();
            foreach (var element in _subElements)
            {
                if (element._title == title) lst.Add(element);
                var ls = element.GetDescendantElements(title);
                lst.AddRange(ls);
            }
            return lst;
        }

        /// <summary>
        /// Every descendant in pre-order, without this element itself.
        /// </summary>
        public List<RelationalElement> GetDescendantElements()
        {
            List<RelationalElement> lst = new List<RelationalElement>();
            foreach (var element in _subElements)
            {
                lst.Add(element);
                var ls = element.GetDescendantElements();
                lst.AddRange(ls);
            }
            return lst;
        }

        /// <summary>
        /// Display text is the description rather than the title, and may be null.
        /// </summary>
        public override string ToString()
        {
            return this.Description;
        }
        #region 依赖关系
        /// <summary>
        /// Drops the link in both directions but leaves check states as they are.
        /// </summary>
        public void RemoveDependencyElement(RelationalElement dependencyElement)
        {
            dependencyElement._beDependencyElements.Remove(this);
            _dependencyElements.Remove(dependencyElement);
            NotifyPropertyChanged("DependencyElements");
        }

        public void RemoveAllDependencyElement()
        {
            foreach (var element in this._dependencyElements)
            {
                element._beDependencyElements.Remove(this);
            }

            this._dependencyElements.Clear();
            NotifyPropertyChanged("DependencyElements");
        }

        /// <summary>
        /// 添加一个依赖项
        /// </summary>
        public void AddDependencyElement(RelationalElement dependencyElement)
        {
            // Null and duplicate links are rejected before either list is changed.
            if (dependencyElement == null)
            {
                throw new NullReferenceException(Strings.Null_Parameter_Exception);
            }
            if (_dependencyElements.Contains(dependencyElement))
            {
                throw new UIException(Strings.Collection_Contains_This);
            }

            // Stores the reverse link first, so unchecking the dependency later reaches this
            // element through _beDependencyElements.
            dependencyElement._beDependencyElements.Add(this);
            _dependencyElements.Add(dependencyElement);

            // Keeps the rule that an element which is not unchecked has checked dependencies.
            // Example: linking to an unchecked dependency while this is true sets this to false,
            // along with its writable children and dependents, and then refreshes its ancestors.
            if (dependencyElement.IsChecked == false && this.IsChecked != false)
            {
               
                this.SetState(false);
                this.UpdateParentState();
            }

            NotifyPropertyChanged("DependencyElements");
        }

        /// <summary>
        /// 添加一系列依赖项
        /// </summary>
        public void AddDependencyElementRange(IEnumerable<RelationalElement> collection)
        {
            // Same validation as AddDependencyElement, completed for the whole collection before
            // any link is made.
            foreach (var element in collection)
            {
                if (element == null)
                {
                    throw new NullReferenceException(Strings.Null_Parameter_Exception);
                }
                if (_dependencyElements.Contains(element))
                {
                    throw new UIException(Strings.Collection_Contains_This);
                }
            }

            foreach (var element in collection)
            {
                element._beDependencyElements.Add(this);
                _dependencyElements.Add(element);

                // Once the first unchecked dependency has turned this to false, the condition
                // fails for the rest, so the state is reset at most once.
                if (element.IsChecked == false && this.IsChecked != false)
                {
                    this.SetState(false);
                    this.UpdateParentState();
                }
            }

            NotifyPropertyChanged("DependencyElements");
        }
        #endregion

        bool isExpanded = false;
        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                isExpanded = value;
                NotifyPropertyChanged("IsExpanded");
            }
        }

        RelationElementType type = RelationElementType.Feature;

        /// <summary>
        /// Unlike the other properties, Type raises no change notification.
        /// </summary>
        public RelationElementType Type
        {
            get { return type;}
            set { type = value;}
        }

        #region 构造函数
        /// <summary>
        /// Stores the values directly: no notification, and nothing is propagated to a tree this
        /// element isn't attached to yet.
        /// </summary>
        public RelationalElement(System.Nullable<bool> ischecked, string title, string description, RelationElementType type = RelationElementType.Feature)
        {
            _isChecked = ischecked;
            _title = title;
            _description = description;
            this.type = type;
        }

        public RelationalElement()
        {
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised by the IsChecked setter after the new state has been applied to the tree.
        /// </summary>
        public event EventHandler<StateChangingEventArgs> StateChanging;

        #endregion

        /// <summary>
        /// 由套件生成RelationalElement集合的静态方法
        /// </summary>
        public static List<RelationalElement> GetSetupTypeFromProduct(Fx.KDProduct product,Fx.ProcessType processType = Fx.ProcessType.Install)
        {
            // The first package creates the single root, and later packages add their setup types
            // under that same root. The list therefore holds at most one element, and it is empty
            // when there are no packages.
            List<RelationalElement> lst = new List<RelationalElement>();
            RelationalElement root = null;

            foreach (var pack in product.Packages)
            {
                if (root == null)
                {
                    root = GetRelationElementsByPack(pack,processType,null);
                    lst.Add(root);
                }
                else
                {
                    GetRelationElementsByPack(pack,processType,root);
                }
            }

            return lst;
        }

        static RelationalElement GetRelationElementsByPack(Fx.AbstractPackage pack, Fx.ProcessType processType ,  RelationalElement rootNode = null)
        {
            if (rootNode == null)
            {
                // The root starts from pack.BeInstalled, but each AddElement below recomputes it
                // from its setup-type children.
                rootNode = new RelationalElement(pack.BeInstalled, pack.ProductName, pack.ProductDescription,RelationElementType.Feature);
                rootNode.Type = RelationElementType.Product;
                rootNode.Tag = pack;

                if (processType == Fx.ProcessType.Resolve)
                {
                    rootNode.IsReadOnly = true;
                }
            }

            // Sorts the package's own list in place, so the caller's package sees the new order.
            pack.SetupTypes.Sort();

            foreach (var type in pack.SetupTypes)
            {
                // For an installed package, a setup type starts checked if it has an installed
                // feature whose name lacks "Public"; otherwise its Selected flag is used.
                RelationalElement typeElement = new RelationalElement(pack.BeInstalled ? HasInstalledFeature(type) : type.Selected, type.Display_Name, type.Description, RelationElementType.Feature);
                typeElement.Tag = type;
                typeElement.Type = RelationElementType.SetupType;

                if (processType == Fx.ProcessType.Resolve)
                {
                    // In Resolve mode, read-only is decided by the first feature alone: by its
                    // name or by its PerVersionInstalled flag.
                    if (type.Features.FirstOrDefault() != null && type.Features.FirstOrDefault().FeatureName == "Management_WebSite")
                    {
                        typeElement.IsReadOnly = true;
                    }
                    else if (type.Features.FirstOrDefault() != null && type.Features.FirstOrDefault().PerVersionInstalled)
                    {
                        typeElement.isReadOnly = true;
                    } 
                    else
                    {
                        typeElement.IsReadOnly = false;
                    }
                }
                else
                {
                    typeElement.IsReadOnly = type.IsReadOnly;
                }
                type.Features.Sort();

                // With several displayed features, only top-level ones become children, built from
                // their installed flag for an installed package and checked otherwise. AddElement
                // then recomputes the setup type from them.
                if (type.Features.Where(f => f.Display > 0).Count() > 1)
                {
                    foreach (var feature in type.Features.Where(f => f.Display > 0))
                    {
                        if (feature.ParentFeatureName == null || feature.ParentFeatureName == "")
                        {
                            typeElement.AddElement(GetFeatureTree(feature, pack.BeInstalled ? feature.BeInstalled : true));
                        }
                    }
                }
                else if (type.Features.Where(f => f.Display > 0).Count() == 1)
                {
                    // With one displayed feature, the setup type takes that feature's title and
                    // description and holds its tree as a dependency instead of a child, so the
                    // setup type itself acts as a leaf.
                    RelationalElement node = GetFeatureTree(type.Features.FirstOrDefault(f => f.Display >0), true);
                    typeElement.Title = node.Title;
                    typeElement.Description = node.Description;
                    // Adding to the list directly skips AddDependencyElement, so the feature gets
                    // no reverse link and no state check runs.
                    typeElement.DependencyElements.Add(node);
                }

                    // Hidden features (Display 0) are attached the same one-way way. Features with
                    // a negative Display fall into neither branch and are left out.
                    foreach (var feature in type.Features.Where(f => f.Display == 0))
                    {
                        typeElement.DependencyElements.Add(GetFeatureTree(feature, true));
                    }
                

                rootNode.AddElement(typeElement);
            }

            return rootNode;
        }

        static bool HasInstalledFeature(Fx.SetupType type)
        {
            foreach (var item in type.Features)
            {
                // Returns at the first match. A type with no features, or with only "Public"
                // features installed, gives false.
                if (item.BeInstalled && item.FeatureName.IndexOf("Public",StringComparison.CurrentCultureIgnoreCase)<0)
                {
                    return true;
                }
            }

            return false;
        }

        static RelationalElement GetFeatureTree(Fx.KDFeature feature, bool isFirst)
        {
            // The initializer assigns IsChecked before IsReadOnly, so the setter runs on a fresh,
            // unlinked element and only sets its own state. Later AddElement calls recompute it
            // from its children.
            RelationalElement element = new RelationalElement() { IsChecked = isFirst || feature.BeInstalled, Title = feature.FeatureTitle, Id = feature.FeatureName, Description = feature.Description, IsReadOnly = feature.IsReadOnly, Tag = feature };
            foreach (var childElement in feature.ChildrenFeatures)
            {
                // isFirst passes unchanged to every level. When it is true, every node in the
                // subtree starts checked.
                element.AddElement(GetFeatureTree(childElement, isFirst));
            }

            foreach (var dependencyElement in feature.DependencyFeatures)
            {
                // An unchecked dependency turns this element false. Example: with isFirst false,
                // an installed feature whose dependency is not installed ends up unchecked.
                element.AddDependencyElement(GetFeatureTree(dependencyElement, isFirst));
            }
            return element;
        }
    }
}
