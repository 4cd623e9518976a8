using System.Collections.Generic;
using VALRELIO.Workflow.Common.Validators;
using Xunit;

namespace VALRELIO.Workflow.Common.Tests
{
    public class Node : ValueChangedNotifier
    {
        private string _name;
        private Node _lines;

        public string Name
        {
            get { return _name; }
            set
            {
                OnPropertyChanged("Name", _name, value);
                _name = value;
            }
        }

        public Node Lines
        {
            get { return _lines; }
            set
            {
                OnProcessObjectFieldChanged(_lines, value, "Lines");
                _lines = value;
            }
        }
    }

    public class Order : Node
    {
        public override string GetValidatorName()
        {
            return "Order";
        }

        public override bool NotifyEnabled
        {
            get { return true; }
        }
    }

    public class ValueChangedNotifierTests
    {
        [Fact]
        public void ChangesOfANestedObjectReachTheOwner()
        {
            Order order = new Order { Lines = new Node() };
            List<object> senders = new List<object>();
            order.PropertyChanged += (sender, e) => senders.Add(sender);

            order.Lines.Name = "pen";

            Assert.True(order.Lines.NotifyEnabled);
            Assert.Same(order.Lines, Assert.Single(senders));
        }

        [Fact]
        public void ObjectPathNameJoinsTheLevelsWithOneSeparator()
        {
            Order order = new Order { Lines = new Node() };
            order.Lines.Lines = new Node();
            Node element = new Node { Owner = order, GroupOwner = order, MemberName = "Lines[0]", GroupMemberName = 0 };

            Assert.Equal("Order/Lines", order.Lines.ObjectPathName);
            Assert.Equal("Order/Lines/Lines", order.Lines.Lines.ObjectPathName);
            Assert.Equal("Order/Lines[0]", element.ObjectPathName);
        }
    }
}
