/*
 * Exercises ValueChangedNotifier through two small subclasses. The tests check how an object
 * learns its owner and member name, how ObjectPathName and ObjectPath build slash-joined paths
 * from those links, how a change in a nested object reaches the root's PropertyChanged, and that
 * an unchanged value raises no event.
 */
using System.Collections.Generic;
using VALRELIO.Workflow.Common.Validators;
using Xunit;

namespace VALRELIO.Workflow.Common.Tests
{
    /// <summary>
    /// Minimal notifier with a string property that raises change events and a child object
    /// property that links the child to this node.
    /// </summary>
    public class Node : ValueChangedNotifier
    {
        private string _name;
        private Node _lines;

        public string Name
        {
            get { return _name; }
            set
            {
                // Runs before the assignment so the old value is still in _name; the equality test
                // below expects OldValue "pen" and NewValue "ink".
                OnPropertyChanged("Name", _name, value);
                _name = value;
            }
        }

        public Node Lines
        {
            get { return _lines; }
            set
            {
                // Given the old and new child, this detaches the old one (Owner and MemberName
                // become null) and attaches the new one under the member name "Lines", as
                // AssigningAFieldDetachesTheOldValue checks.
                OnProcessObjectFieldChanged(_lines, value, "Lines");
                _lines = value;
            }
        }
    }

    public class Order : Node
    {
        /// <summary>
        /// This name is the first segment of every path rooted at an Order, as in "Order/Lines".
        /// </summary>
        public override string GetValidatorName()
        {
            return "Order";
        }

        /// <summary>
        /// Only the root turns notification on; the nested Lines node reports true as well once it
        /// hangs under an Order.
        /// </summary>
        public override bool NotifyEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Plain auto-properties that do not link their values, so the tests set Owner and
        /// MemberName by hand.
        /// </summary>
        public Node Customer { get; set; }

        public Node Note { get; set; }

        public Node[] Rows { get; set; }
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
            // The root's handler receives exactly one event, and its sender is the nested node
            // rather than the order.
            Assert.Same(order.Lines, Assert.Single(senders));
        }

        [Fact]
        public void ObjectPathNameJoinsTheLevelsWithOneSeparator()
        {
            Order order = new Order { Lines = new Node() };
            order.Lines.Lines = new Node();
            // A group element points to the order both as Owner and GroupOwner, and its member
            // name already carries the index.
            Node element = new Node { Owner = order, GroupOwner = order, MemberName = "Lines[0]", GroupMemberName = 0 };

            Assert.Equal("Order/Lines", order.Lines.ObjectPathName);
            Assert.Equal("Order/Lines/Lines", order.Lines.Lines.ObjectPathName);
            Assert.Equal("Order/Lines[0]", element.ObjectPathName);
        }

        [Fact]
        public void ObjectPathJoinsTheMemberNames()
        {
            Order order = new Order { MemberName = "order", Lines = new Node() };
            order.Lines.Lines = new Node();

            Assert.Equal("order/Lines/Lines", order.Lines.Lines.ObjectPath);
        }

        [Fact]
        public void ObjectPathNameTakesTheNameFromTheBundleAndHidesALevelMarkedNull()
        {
            Order order = new Order();
            Node customer = new Node { Owner = order, MemberName = "Customer" };
            Node note = new Node { Owner = order, MemberName = "Note", Lines = new Node() };

            // The member "Customer" appears as "Buyer", and "Note" adds no segment, so note's
            // child still shows "Order/Lines".
            Assert.Equal("Order/Buyer", customer.ObjectPathName);
            Assert.Equal("Order", note.ObjectPathName);
            Assert.Equal("Order/Lines", note.Lines.ObjectPathName);
        }

        [Theory]
        [InlineData("a", "Rows[\"a\"]", "Order/Row[\"a\"]")]
        [InlineData("total", "Rows[\"total\"]", "Order/Row[Total]")]
        public void AGroupElementAndItsCopyShowTheKeyAfterTheListName(object key, string memberName, string pathName)
        {
            Order order = new Order();
            Node element = new Node { Owner = order, GroupOwner = order, MemberName = memberName, GroupMemberName = key };
            Node copy = new Node();

            // The copy must report the same path as the element, so CloneOwnerTo carries over the
            // owner and group information that the path is built from.
            element.CloneOwnerTo(copy);

            Assert.Equal(pathName, element.ObjectPathName);
            Assert.Equal(pathName, copy.ObjectPathName);
        }

        [Fact]
        public void AssigningAFieldDetachesTheOldValue()
        {
            Order order = new Order();
            Node old = new Node();
            order.Lines = old;

            order.Lines = new Node();

            Assert.Null(old.Owner);
            Assert.Null(old.MemberName);
            Assert.Same(order, order.Lines.Owner);
            Assert.Equal("Lines", order.Lines.MemberName);
        }

        [Fact]
        public void SettingAnEqualValueRaisesNoEvent()
        {
            // The first value is set before subscribing, so only the later assignments can be
            // recorded.
            Node node = new Node { Name = "pen" };
            List<PropertyChangedEventArgs> changes = new List<PropertyChangedEventArgs>();
            node.PropertyChanged += (sender, e) => changes.Add(e);

            node.Name = "pen";
            node.Name = "ink";

            PropertyChangedEventArgs change = Assert.Single(changes);
            Assert.Equal("pen", change.OldValue);
            Assert.Equal("ink", change.NewValue);
        }
    }
}
