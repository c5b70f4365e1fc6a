using System;

/// <summary>
/// This class contains static classes that support for .net
/// functionality not implemented in Visual C#.
/// </summary>
public class SupportClass
{

    /// <summary>
    /// Instance of a random number generator.
    /// </summary>
    public static System.Random Random=new System.Random();

    /// <summary>
    /// This class contains the methods that store the information about the 
    /// methods that will support a specific set functionality.
    /// </summary>
    public class SetSupport : System.Collections.ArrayList
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public SetSupport() : base()
        {
        }

        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="collection">The collection with which the collection will be initialized </param>
        public SetSupport(System.Collections.ICollection collection):base(collection.Count) 
        {
            foreach (object element in collection)
                Add(element);
        }

        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="capacity">The capacity of the list</param>
        public SetSupport(int capacity):base(capacity) 
        {
        }

        /// <summary>
        /// Adds an object to the vector collection (if the object didn't exist in the collection)
        /// </summary>
        /// <param name="objectToAdd">The object to add</param>
        /// <returns>True</returns>
        public virtual bool Add(object objectToAdd)
        {
			// Membership is a linear Equals scan, so each Add costs O(n); a duplicate returns
			// false and leaves the list unchanged. This Add hides ArrayList.Add rather than
			// overriding it. Calls through an ArrayList or IList reference therefore skip the
			// duplicate check.
			if (Contains(objectToAdd)) return false;
			
			base.Add(objectToAdd);
			return true;
        }
		
        /// <summary>
        /// Adds the values of a collection to the vector collection (if the element of the collection didn't exist in the vector collection)
        /// </summary>
        /// <param name="collection">An ICollection or CollectionSupport object</param>
        /// <returns>True if the elements were added and false if they were not</returns>
        public virtual bool AddAll(System.Collections.ICollection collection)
        {
			// A null collection returns false, and null elements are skipped. The input is first
			// copied into a new ArrayList, so passing this set itself does not disturb
			// enumeration. The result is true when any Add changed the set: adding {a, b} where b
			// is already present returns true, since a was added.
			bool result=false;
            if (collection!=null)
            {
                System.Collections.IEnumerator tempEnumerator=new System.Collections.ArrayList(collection).GetEnumerator();
                while (tempEnumerator.MoveNext())
                {
                    if(tempEnumerator.Current!=null)
                        result=Add(tempEnumerator.Current) || result;
                }
            }
            return result;
        }

        /// <summary>
        /// Adds all the elements of the specified CollectionSupport instance to the collection
        /// </summary>
        /// <param name="collection">The collection to add</param>
        /// <returns>True</returns>
        public virtual bool AddAll(CollectionSupport collection)
        {
            // The cast routes the call to the ICollection overload.
            return AddAll((System.Collections.ICollection)collection);
        }
		
		/// <summary>
		/// Verifies if the collection contains the specified elements
		/// </summary>
		/// <param name="collection">The collection of elements to verify</param>
		/// <returns>True if the collection contains the vector collection and false if not</returns>
		public virtual bool ContainsAll(System.Collections.ICollection collection)
		{
			// An empty collection returns true, since the loop never runs. The scan stops at the
			// first missing element, and a null collection throws NullReferenceException.
			bool result=true;
			System.Collections.IEnumerator tempEnumerator=collection.GetEnumerator();
			while(tempEnumerator.MoveNext())
				if(!(result=Contains(tempEnumerator.Current)))
					break;
			return result;
		}

        /// <summary>
        /// Verifies if the collection contains the specified elements
        /// </summary>
        /// <param name="collection">The collection of elements to verify</param>
        /// <returns>True if the collection contains all the elements otherwise returns false</returns>
        public virtual bool ContainsAll(CollectionSupport collection)
        {
            return ContainsAll((System.Collections.ICollection)collection);
        }

        /// <summary>
        /// Verifies if the collection is empty
        /// </summary>
        /// <returns>True if the element are empty and false if not</returns>
        public virtual bool IsEmpty()
        {
            return this.Count == 0;
        }
		
        /// <summary>
        /// Removes an element from the vector collection
        /// </summary>
        /// <param name="elementToRemove">The element to remove</param>
        /// <returns>True if the element existed in the collection or false if it did not</returns>
        public virtual bool Remove(object elementToRemove)
        {
            // The result records presence before removal. base.Remove deletes only the first equal
            // element and does nothing when none is found.
            bool result=false;
            if(Contains(elementToRemove))
                result=true;
            base.Remove(elementToRemove);
            return result;
        }

        /// <summary>
        /// Removes all the values of the specified ICollection or CollectionSupport instance from this collection.
        /// </summary>
        /// <param name="collection">The collection to remove</param>
        /// <returns>True if the element existed in the collection or false if it did not</returns>
        public virtual bool RemoveAll(System.Collections.ICollection collection)
        {
            // Returns true when any element was present. Passing this set itself removes from it
            // while it is being enumerated, which ArrayList's enumerator rejects with
            // InvalidOperationException.
            bool result=false;
            System.Collections.IEnumerator tempEnumerator=collection.GetEnumerator();
            while(tempEnumerator.MoveNext())
            {
                if (!result && Contains(tempEnumerator.Current))
                    result = true;
                Remove(tempEnumerator.Current);
            }
            return result;
        }
		
        /// <summary>
        /// Removes all the values of the specified CollectionSupport instance from this collection.
        /// </summary>
        /// <param name="collection">The collection to remove</param>
        /// <returns>True if the element existed in the collection or false if it did not</returns>
        public virtual bool RemoveAll(CollectionSupport collection)
        {
            return RemoveAll((System.Collections.ICollection)collection);
        }

        /// <summary>
        /// Retains only the elements specified in the CollectionSupport object.
        /// </summary>
        /// <param name="collection">The ICollection object that contains the elements to retain</param>
        /// <returns>True if elements were removed</returns>
        public virtual bool RetainAll(System.Collections.ICollection collection)
        {
            // Any removal invalidates ArrayList's enumerator, so enumeration restarts from the
            // beginning after each one, making the loop quadratic. Remove here always finds the
            // element, so result is true exactly when something was removed. A null collection
            // throws from the SetSupport copy.
            bool result=false;
            System.Collections.IEnumerator vectorEnumerator=(this as System.Collections.IEnumerable).GetEnumerator();
            SetSupport tempSet=new SetSupport(collection);
            while(vectorEnumerator.MoveNext())
            {
                if(!tempSet.Contains(vectorEnumerator.Current))
                {
                    result=Remove(vectorEnumerator.Current);
                    vectorEnumerator=(this as System.Collections.IEnumerable).GetEnumerator();
                }
            }
            return result;
        }
		
        /// <summary>
        /// Retains all the elements specified in the CollectionSupport object.
        /// </summary>
        /// <param name="collection">An ICollection that contains the elements to retain</param>
        /// <returns>True if elements are retained, false otherwise</returns>
        public virtual bool RetainAll(CollectionSupport collection)
        {
            return RetainAll((System.Collections.ICollection)collection);
        }

		/// <summary>
		/// Copy the content of a Vector collection to an array
		/// </summary>
		/// <returns>An array containing the elements of the vector collection</returns>
		public virtual System.Object[] ToArray()
		{
            // Returns elements in enumeration order, in a new array sized to Count.
            int x=0;
            object[] objectArray = new object[this.Count];
            System.Collections.IEnumerator tempEnumerator=this.GetEnumerator();
            while (tempEnumerator.MoveNext())
            {
                objectArray[x++] = tempEnumerator.Current;
            }
            return objectArray;
        }
		
        /// <summary>
        /// Copies the vector collection to an array.
        /// </summary>
        /// <param name="objects">The array to which the vector collection will be copied</param>
        /// <returns>An array containing the elements of the vector collection</returns>
        public virtual System.Object[] ToArray(System.Object[] objects)
        {
            // The given array is filled from index 0 and returned as is; one shorter than Count is
            // replaced by a new array of its element type sized to Count. Entries past Count keep
            // their old values.
            int x=0;
            if (objects.Length < this.Count)
                objects = (System.Object[])System.Array.CreateInstance(objects.GetType().GetElementType(), this.Count);
            System.Collections.IEnumerator tempEnumerator=this.GetEnumerator();
            while( tempEnumerator.MoveNext())
                objects[x++]=tempEnumerator.Current;
            return objects;
        }
    }

    /// <summary>
    /// This class serves as a base wrapper for abstract sets  
    /// because it extends the class needed by Set implementations.
    /// </summary>
    public class AbstractSetSupport : SetSupport
    {
    }

    /// <summary>
    /// This class represents a hashset collection
    /// </summary>
    public class HashSetSupport : AbstractSetSupport
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public HashSetSupport() : base()
        {

        }

        /// <summary>
        /// Constructor of a Hashset created from another collection.
        /// </summary>
        /// <param name="collection">Another ICollection instance to derive the HashSet</param>
        public HashSetSupport(System.Collections.ICollection collection)
        {
            // Each element goes through Add, so a repeated one is kept once. Lookups remain linear
            // scans of the list.
            foreach (object element in collection)
                Add(element);
        }

        /// <summary>
        /// Constructor of a Hashset with a specific capacity.
        /// </summary>
        /// <param name="capacity">an int representing the  HashSet's capacity</param> 
        public HashSetSupport(int capacity)
        {
            // Capacity only reserves list storage, and Count stays 0. A negative value throws
            // ArgumentOutOfRangeException.
            this.Capacity = capacity;
        }

        /// <summary>
        /// Constructor of a Hashset with a specific capacity.
        /// </summary>
        /// <param name="capacity">An int representing the  HashSet's capacity</param> 
        /// <param name="loadFactor"></param>
        public HashSetSupport(int capacity, float loadFactor) 
        {
            // Only list storage is reserved here; Count stays 0.
            this.Capacity = capacity;
        }

        /// <summary>
        /// Clones the HashSet instance.
        /// </summary>
        /// <returns>The HashSet copy</returns>
        public virtual System.Object HashSetClone()
        {
            // The clone holds the same elements in a list of its own, so adding to or removing
            // from one leaves the other as it was.
            return new HashSetSupport(this); 
        }
    }

    /// <summary>
    /// This class represents a Collection, useful for creating classes to support
    /// all basic functionalities of ICollection interface.
    /// </summary>
    public class CollectionSupport : System.Collections.CollectionBase
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public CollectionSupport()
        {
        }

        /// <summary>
        /// Add an element to the collection 
        /// </summary>
        /// <param name="element">An Object to add in the collection</param>
        /// <returns>True if the collection list has changed, false otherwise</returns>
        public virtual bool Add(object element)
        {
            // CollectionBase's List rejects null with ArgumentNullException and otherwise returns
            // the new index. This therefore returns true for every accepted element, duplicates
            // included.
            return (List.Add(element) != -1);
        }

        /// <summary>
        /// Adds all the elements of a ICollection to a CollectionSupport
        /// </summary>
        /// <param name="collection">Another ICollection instance that stores the elements to add</param>
        /// <returns>True if all the elements were added to the collection</returns>
        public virtual bool AddAll(System.Collections.ICollection collection)
        {
            // Null elements are skipped, which also keeps them away from the null check in Add. A
            // null collection returns false; otherwise the result is true whenever at least one
            // non-null element was added.
            bool result=false;
            if (collection!=null)
            {
                System.Collections.IEnumerator tempEnumerator=new System.Collections.ArrayList(collection).GetEnumerator();
                while (tempEnumerator.MoveNext())
                {
                    if(tempEnumerator.Current!=null)
                        result=Add(tempEnumerator.Current);
                }
            }
            return result;
        }

        /// <summary>
        /// Adds all the elements of a CollectionSupport to a CollectionSupport
        /// </summary>
        /// <param name="collection">A CollectionSupport instance that stores the elements to add</param>
        /// <returns>True if all the elements were added to the collection</returns>
        public virtual bool AddAll(CollectionSupport collection)
        {
            return AddAll((System.Collections.ICollection)collection);
        }

        /// <summary>
        /// Verifies if an element is contained in the collection  
        /// </summary>
        /// <param name="element">An Object to verify if it is in the collection </param>
        /// <returns>True if the element is in the collection</returns>
        public virtual bool Contains(object element)
        {
            return List.Contains(element);
        }

        /// <summary>
        /// Verifies if a collection contains all the elements of another collection
        /// </summary>
        /// <param name="collection">An ICollection instance</param>
        /// <returns>True if the elements were removed or false if they were not</returns>
        public virtual bool ContainsAll(System.Collections.ICollection collection)
        {
            // An empty collection returns true. The argument is copied first, so a null one
            // throws ArgumentNullException from the ArrayList constructor.
            bool result = true;
            System.Collections.IEnumerator tempEnumerator=new System.Collections.ArrayList(collection).GetEnumerator();
            while(tempEnumerator.MoveNext())
                if(!(result=Contains(tempEnumerator.Current)))
                    break;
            return result;
        }

        /// <summary>
        /// Verifies if a collection contains all the elements of another collection
        /// </summary>
        /// <param name="collection">A CollectionSupport instance</param>
        /// <returns>True if the elements were removed or false if they were not</returns>
        public virtual bool ContainsAll(CollectionSupport collection)
        {
            return ContainsAll((System.Collections.ICollection) collection);
        }

        /// <summary>
        /// Verifies if the collection is empty
        /// </summary>
        /// <returns>True if the collection is empty and false if not</returns>
        public virtual bool IsEmpty()
        {
            return this.Count == 0;
        }

        /// <summary>
        /// Removes an element from the collection
        /// </summary>
        /// <param name="element">An Object to remove</param>
        /// <returns>True if the element is in the collection and false if not</returns>
        public virtual bool Remove(object element)
        {
            // Only the first equal element is removed.
            bool result=false;
            if (Contains(element)) 
            {
                List.Remove(element);
                result=true;
            }
            return result;
        }

        /// <summary>
        /// Removes all the elements contained in the specified ICollection.
        /// </summary>
        /// <param name="collection">A collection containing the elements to be removed from the collection.</param>
        /// <returns>True if the elements were removed or false if they were not.</returns>
        public virtual bool RemoveAll(System.Collections.ICollection collection)
        {
            // The argument is copied first, so passing this collection itself is allowed. Remove
            // runs only for present elements, so the result is true when anything was removed.
            bool result=false;
            System.Collections.IEnumerator tempEnumerator=new System.Collections.ArrayList(collection).GetEnumerator();
            while(tempEnumerator.MoveNext())
                if(Contains(tempEnumerator.Current))
                    result=Remove(tempEnumerator.Current);
            return result;
        }
		
        /// <summary>
        ///  Removes all the elements contained in the specified CollectionSupport.
        /// </summary>
        /// <param name="collection">A collection containing the elements to be removed from the collection.</param>
        /// <returns>True if the elements were removed or false if they were not.</returns>
        public virtual bool RemoveAll(CollectionSupport collection)
        {
            return RemoveAll((System.Collections.ICollection)collection);
        }

        /// <summary>
        /// Removes all the the elements not specified in the ICollection.
        /// </summary>
        /// <param name="collection">A collection containing the elements to be retained in the collection.</param>
        /// <returns>True if elements were removed</returns>
        public virtual bool RetainAll(System.Collections.ICollection collection)
        {
            bool result=false;
            // Each removal invalidates the enumerator, so it restarts from the beginning after
            // each one, making the loop quadratic. The retain list is built with AddAll, so a null
            // argument retains nothing and empties this collection.
            System.Collections.IEnumerator tempEnumerator=base.GetEnumerator();
            CollectionSupport tempCollection=new CollectionSupport();
            tempCollection.AddAll(collection);
                
            while(tempEnumerator.MoveNext())
                if(!tempCollection.Contains(tempEnumerator.Current))
                {
                    result=Remove(tempEnumerator.Current);
                    if(result==true)
                        tempEnumerator=base.GetEnumerator();
                }
            return result;
        }

        /// <summary>
        /// Removes all the the elements not specified in the CollectionSupport.
        /// </summary>
        /// <param name="collection">A collection containing the elements to be retained in the collection.</param>
        /// <returns>True if elements were retained</returns>
        public virtual bool RetainAll(CollectionSupport collection)
        {
            return RetainAll((System.Collections.ICollection)collection);
        }

		/// <summary>
		/// Gets an array containing the elements of the collection.
		/// </summary>
		/// <returns>The collection elements Object[]</returns>
		public virtual System.Object[] ToArray()
		{
            int x=0;
            object[] objectArray = new object[this.Count];
            System.Collections.IEnumerator tempEnumerator=base.GetEnumerator();
            while (tempEnumerator.MoveNext())
            {
                objectArray[x++] = tempEnumerator.Current;
            }
            
            return objectArray;
        }
		
        /// <summary>
        /// Copies the elements of the collection to the specified array.
        /// </summary>
        /// <param name="objects">The array to which the vector collection will be copied</param>
        /// <returns>An array containing the elements of the collection</returns>
        public virtual System.Object[] ToArray(System.Object[] objects)
        {
            // The given array is filled from index 0 and returned; one shorter than Count is
            // replaced by a new array of its element type sized to Count.
            int x=0;
            if (objects.Length < this.Count)
                objects = (System.Object[])System.Array.CreateInstance(objects.GetType().GetElementType(), this.Count);
            System.Collections.IEnumerator tempEnumerator=base.GetEnumerator();
            while( tempEnumerator.MoveNext())
                objects[x++]=tempEnumerator.Current;
            return objects;
        }
		
        /// <summary>
        /// Converts the specified array to a collection
        /// </summary>
        /// <param name="array">The object array that will be converted</param>
        /// <returns>An object of type CollectionSupport </returns>
        public static CollectionSupport ToCollectionSupport(Object[] array)
        {
            CollectionSupport tmpSet = new CollectionSupport();
            // An array is an ICollection, so AddAll takes it directly. Null entries are dropped,
            // and a null array yields an empty collection.
            tmpSet.AddAll(array);
            return tmpSet;
        }
    }

    #region Arrays
    /// <summary>
    /// This class contains methods that provide functionality 
    /// for the arrays used with IList collections.
    /// </summary>
    public class ArraysSupport
    {
        /// <summary>
        /// Compares two arrays to see whether they are equal or not.
        /// </summary>
        /// <param name="array1">The first array to compare</param>
        /// <param name="array2">The second array to compare</param>
        /// <returns>True if both arrays are equal, false otherwise.</returns>
        public static bool IsArrayEqual(System.Array array1, System.Array array2)
        {
            // Both arrays must be non-null; null elements equal only null. Elements are compared
            // with Equals on boxed values, so a boxed int 1 and a boxed long 1 count as different.
            // GetValue with one index throws for multidimensional arrays.
            if (array1.Length != array2.Length) return false;
            for (int i=0; i<array1.Length; i++)
            {
                if (!Object.Equals(array1.GetValue(i), array2.GetValue(i)))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the array with an specific value from an specific index to an specific index.
        /// </summary>
        /// <param name="array">The array to be filled.</param>
        /// <param name="fromindex">The first index to be filled.</param>
        /// <param name="toindex">The last index to be filled.</param>
        /// <param name="val">The value to be inserted in the array.</param>
        public static void FillArray(System.Array array, int fromindex, int toindex, System.Object val)
        {
            // val is converted to the element type when it is not already one, e.g. an int 5 into
            // a double[] becomes 5.0, while any object goes into an object[] as it is and a null
            // into an array of references stays null. This runs before the range checks, so a
            // failed conversion throws first.
            Object newval = val;
            Type elemType = array.GetType().GetElementType();
            if (!elemType.IsInstanceOfType(val))
                newval = Convert.ChangeType(val, elemType);

            // A null array throws; an empty one with an empty range is left as it is.
            if (array == null) 
                throw new NullReferenceException();
            if (fromindex > toindex)
                throw new ArgumentException();
            if (fromindex < 0 || array.Length < toindex)
                throw new IndexOutOfRangeException();
            
            // The range is [fromindex, toindex), with toindex equal to Length allowed: fromindex 2
            // and toindex 5 set indices 2, 3 and 4.
            for (int index=fromindex; index < toindex; index++)
                array.SetValue(newval, index);
        }

        /// <summary>
        /// Fills the array with an specific value.
        /// </summary>
        /// <param name="array">The array to be filled.</param>
        /// <param name="val">The value to fill the array with.</param>
        public static void FillArray(System.Array array, System.Object val)
        {
            FillArray(array, 0, array.Length, val);
        }

    }
    #endregion
}
