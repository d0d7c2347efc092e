/*
 * Defines a plain employee record and a generator of 23 sample employees for paging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace UserDefineDataPagerControl.Model
{
    public class Employee
    {

        private int _EmployeeID;

        public int EmployeeID
        {
            get { return _EmployeeID; }
            set { _EmployeeID = value; }
        }

        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Department;

        public string Department
        {
            get { return _Department; }
            set { _Department = value; }
        }

        private double _Salary;

        public double Salary
        {
            get { return _Salary; }
            set { _Salary = value; }
        }
        
    }

    public class EmployeePageData
    {
        public List<Employee> LoadPageRecord()
        {
            Random rd = new Random();
            ObservableCollection<Employee> EmpCollection = new ObservableCollection<Employee>();

            // Builds employees with IDs 1 to 23 and names such as "Name :1", all in the same
            // department.
            for (int i = 0; i < 23; i++)
            {
                // Salary is i times a random value from 0 to 1499, so the first employee always
                // earns 0; for i = 4 and a draw of 1000 it is 4000.
                EmpCollection.Add(new Employee
                {
                    EmployeeID = i + 1,
                    Name = "Name :" + (i + 1).ToString(),
                    Department = "Silverlight",
                    Salary = i * rd.Next(1500)
                });
            }
            // The collection is copied into a new List, which is what callers receive.
            return EmpCollection.ToList();
        }
    }
}
